using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Turns a tapped notification into a store page or a web page, using its "action" and "actioninfo"
/// fields.
/// </summary>
public class NativeNotificationListener : MonoBehaviour
{
	public bool debug = true;
	/// <summary>
	/// This class shouldn't be destroyed nor more than 1 instance should exist, which can later be accessed to
	/// get the last notification values.
	/// </summary>
	private static bool _instanceFound = false;
	void Awake()
	{
		NativeNotificationAgent.RetainGameObject( ref _instanceFound, gameObject );
	}

	#region event_binding
	
	void OnEnable()
	{
		NativeNotificationAgent.OnNotificationClicked += OnNotificationClicked;

	}
	
	
	void OnDisable()
	{
		NativeNotificationAgent.OnNotificationClicked -= OnNotificationClicked;
	}
	
	void OnNotificationClicked( Dictionary<string,string> notification )
	{
		// A missing "action" or "actioninfo" key reads as null.
		string action, actioninfo;
		notification.TryGetValue( "action", out action );
		notification.TryGetValue( "actioninfo", out actioninfo );
		if( action == "opengame" )
		{
			// The package name is escaped so it stays one query value.
			Application.OpenURL( "market://details?id=" + System.Uri.EscapeDataString( actioninfo ?? string.Empty ) );
			
		}else if( action == "openurl" )
		{
			System.Uri uri;
			// Only absolute http or https links are opened; any other scheme is ignored.
			if( IsWebLink( actioninfo, out uri ) )
				Application.OpenURL( uri.AbsoluteUri );
		}
		
	}

	private static bool IsWebLink( string url, out System.Uri uri )
	{
		return System.Uri.TryCreate( url, System.UriKind.Absolute, out uri )
			&& ( uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps );
	}
	#endregion
}
