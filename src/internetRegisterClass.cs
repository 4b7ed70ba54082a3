/*
 * Reports this device's identifier and model once to a registration URL, along with a hash
 * computed over those values and a key. A PlayerPrefs flag records success, so later starts skip
 * the request. A failed request leaves the flag unset, so the next start tries again.
 */
using UnityEngine;
using System.Collections;

public class internetRegisterClass : MonoBehaviour
{
    private string appName;

    public internetRegisterClass()
    {
        appName = string.Empty;
    }
    public void Start()
    {
        appName = "LudoMaster-Rennetra-V1.3";

        if (!PlayerPrefs.HasKey("isRegisteredOnline"))
            StartCoroutine(submitData(SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceModel, appName));
        else 
            print("Already Registered.");
    }

    public IEnumerator submitData(string _deviceUniqueID, string _deviceModel, string _appName)
    {
        string secretKey = "YOUR_SECRET_KEY";
        string addUrl = "http://www.app-register.example/register/onlineRegisterClass.php?";

        // The hash input joins the app name, device ID, model and key in that order, so the
        // receiving side must join them the same way.
        string finalText = _appName + _deviceUniqueID.ToString() + _deviceModel.ToString() + secretKey;
        string hash = Md5.Md5Sum(finalText);

        string registerUrl = addUrl + "appName=" + _appName + "&deviceUniqueIdentifier=" + WWW.EscapeURL(_deviceUniqueID) + "&deviceModel=" + WWW.EscapeURL(_deviceModel) + "&hash=" + hash;

        WWW hs_post = new WWW(registerUrl);
        // Yielding the WWW object suspends the coroutine until the request finishes.
        yield return hs_post;

        if (!string.IsNullOrEmpty(hs_post.error))
        {
        }
        else
        {
            print("Register is done");
            PlayerPrefs.SetInt("isRegisteredOnline", 1);
        }
    }
}
