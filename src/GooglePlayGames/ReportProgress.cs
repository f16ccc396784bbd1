/*
 * Signature for reporting a progress value for an id, with the outcome delivered to a bool
 * callback.
 */
using System;
using GooglePlayGames.OurUtils;
using AOT;

namespace GooglePlayGames
{
  internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
