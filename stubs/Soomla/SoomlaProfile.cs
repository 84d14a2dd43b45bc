// Stand-in for Soomla Profile (social sign-in and posting): there is no social account, so logins are cancelled and nothing is posted.
using System;
using UnityEngine;

namespace Soomla.Profile
{
	public enum Provider { FACEBOOK, TWITTER }

	public enum SocialActionType { UPDATE_STATUS }

	public partial class UserProfile
	{
	}

	public static partial class ProfileEvents
	{
		public static Action<UserProfile, string> OnLoginFinished = delegate { };
		public static Action<Provider, string> OnLoginCancelled = delegate { };
		public static Action<Provider, SocialActionType, string> OnSocialActionFinished = delegate { };
	}

	public static partial class SoomlaProfile
	{
		/// <summary>
		/// Empty here, while Soomla's own Initialize sets up the social providers.
		/// </summary>
		public static void Initialize() { }
		/// <summary>
		/// Always false here.
		/// </summary>
		public static bool IsLoggedIn(Provider provider) { return false; }

		public static void Login(Provider provider)
		{
			Debug.Log("Profile: no " + provider + " account, login cancelled");
			ProfileEvents.OnLoginCancelled(provider, "");
		}

		public static void UpdateStatus(Provider provider, string status)
		{
			Debug.Log("Profile: not logged in to " + provider + ", status not posted");
		}

		public static void OpenAppRatingPage() { Debug.Log("Profile: app rating page"); }
	}
}
