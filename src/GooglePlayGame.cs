/*
 * Signs in to the social platform at start, signs in once more when tentarLogar is set while
 * signed out, and forwards score and achievement-progress reports to Social with the caller's
 * callback.
 */
using System;
using UnityEngine;

public class GooglePlayGame : MonoBehaviour
{
    public bool tentarLogar;

    void Start()
    {
        Social.localUser.Authenticate((bool success) => { Debug.Log("Google Play login: " + success); });
    }

    void Update()
    {
        // A sign-in missed at launch is tried once more when the death panel asks for it.
        if (tentarLogar && !Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) => { Debug.Log("Google Play login: " + success); });
            // The flag is cleared at once, so one request makes one attempt whatever its result.
            tentarLogar = false;
        }
    }

    public void ReportScore(string id, long score, Action<bool> callback)
    {
        Social.ReportScore(score, id, callback);
    }

    public void ReportProgressAchievements(string id, double progress, Action<bool> callback)
    {
        Social.ReportProgress(id, progress, callback);
    }
}
