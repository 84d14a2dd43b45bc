/*
 * Sends GET and POST requests to the game server with Unity's WWW class and reports the outcome
 * through the RequestEnd and RequestError delegates. Each request method returns its WWW at once
 * while a coroutine on this component waits for it, and the delegates are read only when it
 * finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class WebAccess : MonoBehaviour {

#region Object

    public delegate void WebDataDelegate();

    /// <summary>
    /// Handlers get no arguments, so they need the WWW returned by GET or POST to see the result.
    /// </summary>
    public WebDataDelegate RequestEnd;
    public WebDataDelegate RequestError;

    [HideInInspector]
    public WWW response;

    //POST, GET에서 필요한 Key
    [HideInInspector]
    public static readonly string nickName_Key = "nickName";
    [HideInInspector]
    public static readonly string deviceId_key = "deviceId";
    [HideInInspector]
    public static readonly string registerId_key = "registerId";
    [HideInInspector]
    public static readonly string recommender_key = "recommender";
    [HideInInspector]
    public static readonly string phoneNum_key = "phoneNum";
    [HideInInspector]
    public static readonly string appver_key = "appVer";
    [HideInInspector]
    public static readonly string appName_key = "appName";

#endregion

    /// <summary>
    /// The GAME_SERVER_URL environment variable wins, then the test server when both dev and test
    /// flags are on, otherwise the default server.
    /// </summary>
    private string http{
        get{
            if (Environment.GetEnvironmentVariable("GAME_SERVER_URL") != null) {
                return Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            }
            if (GameControl.isDevMode && GameControl.isTestServer) {
                return "http://203.0.113.10:28879/";
            }
            return "http://203.0.113.10/";
        }
    }

	//GET 방식
	//url: 주소 /user/{userPhoneNum}
	public WWW GET(string url)
	{
		// The path is appended with no separator, and both built-in bases end with a slash.
		string get = string.Format ("{0}{1}", http, url);
        Debug.Log("URL : " + get);
		WWW www = new WWW (get);
		StartCoroutine (WaitForRequest(www));
		return www;
	}
	
	//POST 방식
	//url: 주소 /register/{userPhoneNo}/{registerId}/{nickName}/{appName}/{appVer}
	//post: 넘겨줄 변수 {recommender}
	public WWW POST(string url, Dictionary<string,string> post)
	{
        string getpost = string.Format ("{0}{1}", http, url);
        Debug.Log (getpost);
        
		WWWForm form = new WWWForm ();
		
		// Each entry becomes one form field; a null dictionary throws here before any request
		// starts.
		foreach(KeyValuePair<string,string> post_arg in post)
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW (getpost, form);
		StartCoroutine( WaitForRequest(www));
		return www;
	}

	IEnumerator WaitForRequest (WWW www)
    {
		yield return www;
		// A null error means the transport succeeded, though the server may still reply with the
		// text ERROR.
		if (www.error == null) {
            Debug.Log ("WWW Ok! : " + response.text);

            if (response.text == "ERROR") {
                PopUpShow();
            }

            if (RequestEnd != null) {
                RequestEnd();
            }

		} else 
        {
            // On failure only RequestError runs, so RequestEnd is not called for this request.
            Debug.Log ("WWW Error: " + www.error);
            if (RequestError != null)
            {
                RequestError();
            }
		}

        
	}

    public static Dictionary<string,string> PreparedPrams()
    {
        Dictionary<string,string> post_pram;
        post_pram = new Dictionary<string, string>();

        return post_pram;
    }

#region PopUp

    private void PopUpShow()
    {
    }

    private void PopUpYes()
    {
    }

    private void PopUpNo()
    {
    }


#endregion

}
