using UnityEngine;
using ManagedSteam;

/// <summary>
/// Starts the Steam integration, pumps its callbacks every frame and shuts it down on exit. Only
/// one instance keeps the interface; later duplicates destroy themselves.
/// </summary>
public class Steamworks : MonoBehaviour
{
	// Your application's STEAM_APPID
	const uint STEAM_APP_ID = 0; // placeholder

	/// <summary>
	/// The instance that owns the interface; only it runs Cleanup from OnDestroy.
	/// </summary>
	static Steamworks s_activeInstance;

	/// <summary>
	/// Your Steam interface. Access this from other scripts in your game.
	/// You should only have one instance of Steam (one game executable) running at any time.
	/// </summary>
	public static Steam SteamInterface
	{
		get;
		private set;
	}

	//====================== Unity Events =====================

	void Awake()
	{
		InitializeInterface();
	}

	//========================= Callbacks ========================

	void OverlayToggle(ManagedSteam.CallbackStructures.GameOverlayActivated value)
	{
		if (value.Active)
		{
		}
		else
		{
		}
	}

	void ExceptionThrown(System.Exception e)
	{
		Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
	}

	//=========================== Unity Loop ==============================
	
	void Update()
	{
		// A null interface means init failed or was skipped, so each frame retries
		// InitializeInterface until it succeeds.
		if (SteamInterface != null)
		{
			//Calls the Steam callback functions
			SteamInterface.Update();
		}
		else
		{
			//Attempt initialization again (was previously possibly restarted)
			InitializeInterface();
		}
	}

	void InitializeInterface()
	{
		// With s_steamBuild off, the interface is forced to null, so Update keeps calling this
		// every frame without effect.
		if (Config.s_steamBuild)
		{
			//Restart (when building the game, not in editor) to fix several errors
			//(uses your project's Application name in the restart prompt)
			Steam.RestartAppIfNecessary(STEAM_APP_ID);

			//Only initialize if no previous instance has been loaded (Awake called multiple times)
			if (SteamInterface == null)
			{
				string debugString = string.Empty;
				bool errorOccured = false;

				// Each expected failure is logged and flagged rather than rethrown, so the game
				// keeps running without Steam and Update retries next frame.
				try
				{
					SteamInterface = Steam.Initialize();
				}
				catch (ManagedSteam.Exceptions.AlreadyLoadedException e)
				{
					debugString = "The native dll is already loaded, this should not happen if ReleaseManagedResources is used and Steam.Initialize() is only called once.";
					Debug.LogError(debugString, this);
					Debug.LogError(e.Message, this);

					errorOccured = true;
				}
				catch (ManagedSteam.Exceptions.SteamInitializeFailedException e)
				{
					debugString = "Could not initialize the native Steamworks API. This is usually caused by a missing steam_appid.txt file or if the Steam client is not running.";
					Debug.LogError(debugString, this);
					Debug.LogError(e.Message, this);

					errorOccured = true;
				}
				catch (ManagedSteam.Exceptions.SteamInterfaceInitializeFailedException e)
				{
					debugString = "Could not initialize the wanted versions of the Steamworks API. Make sure that you have the correct Steamworks SDK version. See the documentation for more info.";
					Debug.LogError(debugString, this);
					Debug.LogError(e.Message, this);

					errorOccured = true;
				}
				catch (System.DllNotFoundException e)
				{
					debugString = "Could not load a dll file. Make sure that the steam_api.dll/libsteam_api.dylib file is placed at the correct location. See the documentation for more info.";
					Debug.LogError(debugString, this);
					Debug.LogError(e.Message, this);

					errorOccured = true;
				}

				// On failure, return before DontDestroyOnLoad and the event hookups so a
				// half-initialized instance never becomes the active one.
				if (errorOccured)
				{
					//Revert to uninitialized state so that it tries to initialize again
					SteamInterface = null;
					return;
				}

				debugString = "Steamworks initialized and ready to use.";

				// Keeps this component alive across scene loads so the interface is not torn down
				// on a scene change.
				DontDestroyOnLoad(this);
				s_activeInstance = this;

				//Attach event to receive exceptions/errors thrown in callbacks and call results
				SteamInterface.ExceptionThrown += ExceptionThrown;

				//attach to the overlay callback, so we can pause the game when the Steam Overlay is activated
				SteamInterface.Friends.GameOverlayActivated += OverlayToggle;
			}
			else
			{
				// Another instance already owns the interface; this duplicate removes itself and,
				// not being s_activeInstance, skips Cleanup.
				Destroy(this);
			}
		}
		else
		{
			//reset the interface when running from Unity Editor (due to certain Unity Editor limitations)
			SteamInterface = null;
			s_activeInstance = null;
		}
	}

	void OnDestroy()
	{
		if (s_activeInstance == this)
		{
			s_activeInstance = null;
			Cleanup();
		}
	}

	/// <summary>
	/// Runs Cleanup directly, whether or not this is the active instance; Cleanup does nothing once
	/// the interface is null.
	/// </summary>
	void OnApplicationQuit()
	{
		Cleanup();
	}

	//================================= Utility ===================

	void Cleanup()
	{
		// Editor play sessions only release managed resources so a later play can initialize
		// again; builds do a full Shutdown.
		if (SteamInterface != null)
		{
			if (Application.isEditor)
			{
				//Cleanup that makes it possible to properly initialize when starting the game from Unity Editor
				SteamInterface.ReleaseManagedResources();
			}
			else
			{
				//Cleanup when game is closed
				SteamInterface.Shutdown();
			}

			SteamInterface = null;
		}
	}
}
