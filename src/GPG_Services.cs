/*
 * Persistent singleton around Unity's Social API: Awake stores itself, survives scene loads and
 * starts sign-in at once. Achievement and score reports go straight to Social and only log the
 * result. The achievement and leaderboard screens open only if the local user is already
 * authenticated; otherwise the call starts sign-in instead and no screen opens. Authenticate
 * stores the sign-in result in PlayerPrefs as 1 or 0.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GPG_Services : MonoBehaviour
   {
        public static GPG_Services Instance = null;

        public string leaderboard_id;

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
            leaderboard_id = "YOUR_LEADERBOARD_ID";
            GPG_LogIn();
        }

        public void GPG_LogIn()
        {
            // An authenticated user is authenticated again just to log; only the else path writes
            // the PlayerPrefs flag.
            if (Social.localUser.authenticated)
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    Debug.Log("Logged In");
                });
            }
            else
                Authenticate();

        }

        public void UnlockAchievement(string achievementID)
        {
            // Progress of 100 marks the achievement fully unlocked.
            Social.ReportProgress(achievementID, 100f, (bool success) =>
            {
                if (success)
                    Debug.Log("Achievement Unlocked Successfully");
                else
                    Debug.Log("Uh Oh!! Achievement couldn't be unlocked ");
            });
        }

        public void SubmitToLeaderBoard(int score)
        {
            Social.ReportScore(score, leaderboard_id, (bool success) =>
            {
                if (success)
                    Debug.Log("Successfully submitted to leaderboard");
                else
                    Debug.Log("Uh Oh!!score couldn't be submitted");
            });
        }

        public void ShowAchievementsUI()
        {
            if (Social.localUser.authenticated)
            {
                // The screen opens inside the callback after authentication finishes, whatever
                // success reports.
                Social.localUser.Authenticate((bool success) => {
                    Debug.Log("Logged In");
                    Social.ShowAchievementsUI();
                });
            }
            else
                Authenticate();

        }

        public void ShowLeaderBoardUI()
        {
            if (Social.localUser.authenticated)
            {
                Social.localUser.Authenticate((bool success) => {
                    Debug.Log("Logged In");
                    Social.ShowLeaderboardUI();      //Shows leaderboard UI
                });
            }
            else
                Authenticate();


        }
        void Authenticate()
        {
            Social.localUser.Authenticate((bool success) =>
            {
                PlayerPrefs.SetInt(Literals.PlayerPrefLoggedIn, success ? 1 : 0);
            });
        }

}
