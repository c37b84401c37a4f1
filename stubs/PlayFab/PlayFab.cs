// Stand-in for the PlayFab backend and sign-in service (PlayFab): user data kept in memory per
// player for the run. LoginWithCustomID signs in; a request without sign-in gets the error callback.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
    public class PlayFabError
    {
        public string ErrorMessage;
    }

    public static class PlayFabClientAPI
    {
        /// <summary>
        /// Data lives only in this process, keyed by custom ID, and is lost when the run ends,
        /// unlike the PlayFab service, which keeps it on its servers.
        /// </summary>
        static readonly Dictionary<string, Dictionary<string, string>> userData = new Dictionary<string, Dictionary<string, string>>();
        static string player;

        public static bool IsClientLoggedIn() => player != null;

        public static void ForgetAllCredentials() => player = null;

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            player = request.CustomId;
            if (!userData.ContainsKey(player))
                userData[player] = new Dictionary<string, string>();
            // The callback runs at once, inside the call, whereas the real client API answers
            // later, after its web request returns.
            resultCallback?.Invoke(new LoginResult { PlayFabId = player });
        }

        /// <summary>Answers the asked keys that have a value; a key with none is left out.</summary>
        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!SignedIn(errorCallback))
                return;
            var data = userData[player];
            resultCallback(new GetUserDataResult
            {
                Data = request.Keys.Where(data.ContainsKey).ToDictionary(k => k, k => new UserDataRecord { Value = data[k] })
            });
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!SignedIn(errorCallback))
                return;
            foreach (var pair in request.Data)
                userData[player][pair.Key] = pair.Value;
            resultCallback(new UpdateUserDataResult());
        }

        static bool SignedIn(Action<PlayFabError> errorCallback)
        {
            if (player == null)
                errorCallback(new PlayFabError { ErrorMessage = "Must be logged in to call this method" });
            return player != null;
        }
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest
    {
        public string CustomId;
    }

    public class LoginResult
    {
        public string PlayFabId;
    }

    public class GetUserDataRequest
    {
        public List<string> Keys;
    }

    public class UserDataRecord
    {
        public string Value;
    }

    public class GetUserDataResult
    {
        public Dictionary<string, UserDataRecord> Data;
    }

    public class UpdateUserDataRequest
    {
        public Dictionary<string, string> Data;
    }

    public class UpdateUserDataResult
    {
    }
}
