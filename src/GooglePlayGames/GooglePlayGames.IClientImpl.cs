/*
 * Platform client contract that builds a configuration and a token client, and fetches player
 * stats asynchronously through a callback that receives a status code.
 */
using UnityEngine;
using System;
using GooglePlayGames.Native;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;
using Com.Google.Android.Gms.Games.Stats;

namespace GooglePlayGames
{
    interface IClientImpl {

        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);

        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

    }
    
    /// <summary>
    /// Progress-report signature taking an id, a progress value and a callback that receives a
    /// success flag.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
    
    internal interface TokenClient {
        
        string GetEmail();
        
        /// <summary>
        /// The email is available in a direct form and a callback form; the callback form also
        /// receives a status code.
        /// </summary>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        string GetAccessToken();
        
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
