/*
 * On each enable, hides this object tree when the account has no access token.
 */
using UnityEngine;

public class GuestDeactivator : MonoBehaviour 
{
	// Use this for initialization
	void OnEnable () 
	{
        if( string.IsNullOrEmpty(Global.AccountInfo.AccessToken))
			gameObject.SetActiveRecursively(false);
	}
}
