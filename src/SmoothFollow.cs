/*
 * Unity components that each drive one GameObject. The camera scripts run in LateUpdate, after
 * other scripts have moved their target for the frame, and ease position or rotation toward that
 * target. A splash screen waits, then loads the next scene. A minimap scales the object's world
 * position into a small GUI box. A showcase cycles through a set of objects while spinning. The ad
 * components start an ad plugin and show interstitials. No state is shared between classes; only
 * AdmobInterstitial keeps static fields.
 */
using System;
using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance;
	// the height we want the camera to be above the target
	public float height;
	/// <summary>
	/// Used with Time.deltaTime as the Lerp fraction each frame, so 2 at 60 fps closes about 3.3%
	/// of the remaining height gap per frame.
	/// </summary>
	public float heightDamping;
	public float rotationDamping;
	
	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}
	
	public virtual void LateUpdate()
	{
		if (!this.target)
		{
			return;
		}
		float wantedRotationAngle = this.target.eulerAngles.y;
		float wantedHeight = this.target.position.y + this.height;
		float currentRotationAngle = this.transform.eulerAngles.y;
		float currentHeight = this.transform.position.y;
		// LerpAngle takes the short way round the 360 wrap, so going from 350 to 10 passes through
		// 0 rather than 180.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		this.transform.position = this.target.position;
		Vector3 position = this.transform.position;
		// The x coordinate is set to -10 whatever the target's x, so the offset below starts from
		// that fixed x.
		position.x = -10;
		this.transform.position = position;
		// Steps back along the smoothed yaw by distance; at yaw 0 with distance 10 this subtracts
		// 10 from z.
		this.transform.position = this.transform.position - currentRotation * Vector3.forward * this.distance;
		position = this.transform.position;
		// The y set above is replaced by the smoothed height, so only x and z follow the target
		// directly.
		position.y = currentHeight;
		this.transform.position = position;
		// Aiming comes last so it uses the final position for this frame.
		this.transform.LookAt(this.target);
	}
}

[AddComponentMenu("Camera-Control/Smooth Look At")]
[Serializable]
public class SmoothLookAtVariant : MonoBehaviour
{
	public Transform target;
	public float damping;
	public bool smooth;
	
	public SmoothLookAtVariant()
	{
		damping = 6f;
		smooth = true;
	}
	
	public virtual void LateUpdate()
	{
		if (this.target)
		{
			if (this.smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(this.target.position - this.transform.position);
				// The fraction is deltaTime times damping; with 6 at 60 fps the camera turns 10%
				// of the remaining angle per frame.
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * this.damping);
			}
			else
			{
				this.transform.LookAt(this.target);
			}
		}
	}
	
	public virtual void Start()
	{
		// Freezing rotation keeps physics from turning the body against the rotation this script
		// sets.
		if (this.rigidbody)
		{
			this.rigidbody.freezeRotation = true;
		}
	}
}

/// <summary>
/// Same behaviour as SmoothLookAtVariant, shown under the same menu entry.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Look At")]
[Serializable]
public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
	public float damping;
	public bool smooth;
	
	public SmoothLookAt()
	{
		damping = 6f;
		smooth = true;
	}
	
	public virtual void LateUpdate()
	{
		if (this.target)
		{
			if (this.smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(this.target.position - this.transform.position);
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * this.damping);
			}
			else
			{
				this.transform.LookAt(this.target);
			}
		}
	}
	
	public virtual void Start()
	{
		if (this.rigidbody)
		{
			this.rigidbody.freezeRotation = true;
		}
	}
}

[Serializable]
public class Splash : MonoBehaviour
{
	public Texture splashTexture;
	
	public Splash()
	{
	}
	
	/// <summary>
	/// Runs as a coroutine: it waits two seconds, then loads scene index 1 from the build list.
	/// </summary>
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(1);
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
		// Drawn on every GUI pass, stretched over the whole screen.
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.splashTexture);
	}
}

[Serializable]
public class map : MonoBehaviour
{
	public GUIStyle miniMap;
	public Transform player;
	public GUIStyle playerIcon;
	public int mapOffSetX;
	public int mapOffSetY;
	public int mapWidth;
	public int mapHeight;
	public int sceneWidth;
	public int sceneHeight;
	public int iconSize;
	public float iconHalfSize;
	
	public map()
	{
		mapOffSetX = 762;
		mapOffSetY = 510;
		mapWidth = 50;
		mapHeight = 50;
		sceneWidth = 1450;
		sceneHeight = 1450;
		iconSize = 10;
	}
	
	public virtual void Update()
	{
		// Recomputed each frame so the icon stays centred even if iconSize changes at runtime.
		this.iconHalfSize = this.iconSize / 2f;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual float GetMapPos(float pos, float mapSize, float sceneSize)
	{
		// Linear scale from world units to map pixels, e.g. 725 with map 50 and scene 1450 gives
		// 25.
		return pos * mapSize / sceneSize;
	}
	
	public virtual void OnGUI()
	{
		GUI.BeginGroup(new Rect(0f, 0f, this.mapWidth, this.mapHeight), this.miniMap);
		// The position is read from this component's own transform, using x and z.
		float mapX = this.GetMapPos(this.transform.position.x, this.mapWidth, this.sceneWidth);
		float mapY = this.GetMapPos(this.transform.position.z, this.mapHeight, this.sceneHeight);
		float iconX = mapX - this.iconHalfSize;
		// GUI y grows downward while world z grows forward, so z is flipped and shifted by
		// mapHeight; z 0 with the defaults puts the icon top at 50 - 5 = 45.
		float iconY = mapY * -1 - this.iconHalfSize + this.mapHeight;
		GUI.Box(new Rect(iconX, iconY, this.iconSize, this.iconSize), string.Empty, this.playerIcon);
		GUI.EndGroup();
	}
}

[Serializable]
public class showcaseControl : MonoBehaviour
{
	public GameObject[] meshrenders;
	public int count;
	public float rotationSpeed;
	public string textureString;
	public Texture[] secondTextures;
	
	public showcaseControl()
	{
		textureString = "Apply Second Texture ";
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			this.count++;
			// Wraps past the last index, so with three objects count goes 2, 3, then 0.
			if (this.count < 0 || this.count > this.meshrenders.Length - 1)
			{
				this.count = 0;
			}
			this.hideAllThenEnableOne();
		}
		else{
			if (Input.GetKeyDown(KeyCode.LeftArrow))
			{
				// A fresh LeftArrow press flips the spin direction, but only when Space was not
				// pressed this frame.
				this.rotationSpeed = this.rotationSpeed * -1;
			}
		}
		// The spin uses this frame's speed; the key checks below only change the next frame's
		// speed.
		this.transform.Rotate(0f, this.rotationSpeed * Time.deltaTime, 0f);
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			this.rotationSpeed = this.rotationSpeed - 1;
		}
		else{
			if (Input.GetKey(KeyCode.RightArrow))
			{
				this.rotationSpeed = this.rotationSpeed + 1;
			}
			else
			{
				// With no arrow held, speed snaps back to 4, so holding a key ramps it by 1 per
				// frame from 4.
				this.rotationSpeed = 4;
			}
		}
	}
	
	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width / 2 - 90, Screen.height - 40, 180f, 40f), "Next Car Model :  " + (this.count + 1)))
		{
			this.count++;
			if (this.count < 0 || this.count > this.meshrenders.Length - 1)
			{
				this.count = 0;
			}
			this.hideAllThenEnableOne();
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 90, Screen.height - 8820, 180f, 80f), this.textureString))
		{
			this.meshrenders[this.count].SetActiveRecursively(true);
		}
	}
	
	public virtual void hideAllThenEnableOne()
	{
		// Deactivates every object and its children, then activates only the current one;
		// meshrenders must hold at least one entry.
		for (int i = 0; i <= this.meshrenders.Length - 1; i++)
		{
			this.meshrenders[i].SetActiveRecursively(false);
		}
		this.meshrenders[this.count].SetActiveRecursively(true);
	}
}

[Serializable]
public class AdmobInterstitial : MonoBehaviour
{
	[NonSerialized]
	private static AdmobInterstitial s_Controller;
	[NonSerialized]
	private static AndroidJavaObject jo;
	[NonSerialized]
	private static int iTime;
	[NonSerialized]
	public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public bool adPending;
	
	public AdmobInterstitial()
	{
		adPending = true;
	}
	
	public virtual void Awake()
	{
		AdmobInterstitial.s_Controller = this;
		// Keeps this instance in a static field and builds the Java plugin object, which works
		// only on Android, then asks it to load an interstitial.
		AdmobInterstitial.jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		AdmobInterstitial.jo.Call("playintads", AdmobInterstitial.InterUnit_Id);
	}
	
	public virtual void Update()
	{
		// Polled every frame; adPending makes display happen at most once per instance.
		if (AdmobInterstitial.jo.Call<bool>("isInterstitialLoaded") && this.adPending)
		{
			this.adPending = false;
			AdmobInterstitial.jo.Call("displayInterstitial");
		}
	}
}

[Serializable]
public class ChartBoost : MonoBehaviour
{
	public ChartBoost()
	{
	}
	
	public virtual void Start()
	{
		// Initialises the ad SDK and shows an interstitial at start; releasing Escape shows
		// another.
		Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		Chartboost.CBBinding.showInterstitial("Default");
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Chartboost.CBBinding.showInterstitial("Default");
		}
	}
}

[Serializable]
public class HeyZap : MonoBehaviour
{
	public HeyZap()
	{
	}
	
	public virtual void Start()
	{
		// Starts the ad SDK with no extra options, then shows an interstitial straight away.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show(string.Empty);
	}
	
	public virtual void Update()
	{
	}
}
