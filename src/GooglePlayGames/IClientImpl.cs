/*
 * Declares the platform hooks the client needs: building a native platform configuration from the
 * client settings, loading player stats through a native API client pointer and a callback,
 * creating token clients, and placing popups.
 */
using System;
using UnityEngine;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);

        void GetPlayerStats(System.IntPtr apiClientPtr, System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);

        TokenClient CreateTokenClient(bool reset);

        void SetGravityForPopups(System.IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
    }
}
