/*
 * Handler signature for a received invitation, with a flag for automatic acceptance.
 */
namespace GooglePlayGames.BasicApi
{
    using Invitation = global::GooglePlayGames.BasicApi.Multiplayer.Invitation;
    
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
