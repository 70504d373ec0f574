/*
 * Plays audio by spawning one AudioPrefab object per request and controls those objects afterwards
 * by finding the AudioPrefab components under its own transform, filtered by type or name. It is
 * reached through a lazily fetched singleton and kept alive across level loads. Mute flags are
 * stored in player prefs and read at every play, so new sounds follow the saved setting. Each
 * frame the manager moves itself to the main camera's position.
 */
using System.Collections.Generic;
using UnityEngine;


public class AudioManager : MonoBehaviour {

	private Dictionary<string, AudioClip> aclips = new Dictionary<string,AudioClip>();
	private AudioListener _mListener;

	private GameObject targetObj;
	
	/// <summary>
	/// Prefers Camera.main and falls back to UICamera.mainCamera only when there is no main camera.
	/// The result is cached until that object is destroyed.
	/// </summary>
	private GameObject TargetObj {
		get {

			if(targetObj == null){
				if(Camera.main != null)
				{
					targetObj = Camera.main.gameObject;
				}
				if(targetObj == null)
				{
					targetObj = UICamera.mainCamera.gameObject;
				}
			}
			return targetObj;
		}
	}

	private static AudioManager instance;

	/// <summary>
	/// The first access fetches the instance from MonoInstancePool, and later accesses return the
	/// cached reference.
	/// </summary>
	public static AudioManager Instance {

		get {

			if (null == instance)
			{
				instance = MonoInstancePool.getInstance<AudioManager>(false, "_AudioManager"); 
			}
			return instance;
		}
	}

	/// <summary>
	/// Adds the listener to the manager's own object on first use, so mListener.gameObject is the
	/// manager itself.
	/// </summary>
	public AudioListener mListener {
		get {
			if (_mListener == null) {
				_mListener = gameObject.AddComponent <AudioListener>();
			}
			return _mListener;
				
		}
	}

	void Start () {
		transform.name = "__AudioManager";
		// Reading the getter here creates the listener at startup instead of on the first play.
		_mListener = mListener; 
		DontDestroyOnLoad(gameObject);
	}

	public void PlayAudio(string audioName,AudioType type = AudioType.SOUND,GameObject target = null,bool isUnique = false,float volum = 1,bool loop = false){
		// An empty name spawns nothing.
		if(audioName == string.Empty){
			return;
		}
		bool ismute = false;
		if(type == AudioType.MUSIC)
		{
			ismute = isMuteMusic;
		}else{
			ismute = isMuteSound;
		}
		// Unique play removes only earlier SOUND entries whose clip has this name, and music
		// entries are kept.
		if(isUnique)
		{
			AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
			foreach(AudioPrefab ap in aps){
				if(ap.audioType == AudioType.SOUND && ap.audioClip != null && ap.audioClip.name == audioName)
				{
					GameObject.Destroy(ap.gameObject);
				}
			}
		}
		// The name given here is the object name that StopEffect(string) later compares against.
		AudioPrefab aptemp = MonoInstancePool.CreateNewInstance<AudioPrefab>(false,audioName); 
		aptemp.audioType = type;
		aptemp.audioClipName = audioName;
		aptemp.isMute = ismute;
		// Music always loops, whatever value loop has.
		aptemp.loop = type == AudioType.MUSIC?true:loop;
		aptemp.volum = volum;
		// With no target, the sound is attached to the manager's own object.
		if(target == null){
			aptemp.target = mListener.gameObject;
		}else{
			aptemp.target = target;
		}
	}

	public void PlayAudio(AudioClip audioClip,AudioType type = AudioType.SOUND,GameObject target = null,bool isUnique = false,float volum = 1,bool loop = false){
		if(audioClip == null)
		{
			return;
		}
		bool ismute = false;
		if(type == AudioType.MUSIC)
		{
			ismute = isMuteMusic;
		}else{
			ismute = isMuteSound;
		}
		if(isUnique)
		{
			AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
			foreach(AudioPrefab ap in aps){
				if(ap.audioType == AudioType.SOUND && ap.audioClip != null && ap.audioClip.name == audioClip.name)
				{
					GameObject.Destroy(ap.gameObject);
				}
			}
		}
		AudioPrefab aptemp = MonoInstancePool.CreateNewInstance<AudioPrefab>(false,audioClip.name); 
		aptemp.audioType = type;
		aptemp.audioClip = audioClip;
		aptemp.isMute = ismute;
		aptemp.loop = type == AudioType.MUSIC?true:loop;
		aptemp.volum = volum;
		if(target == null){
			aptemp.target = mListener.gameObject;
		}else{
			aptemp.target = target;
		}
	}

	/// <summary>
	/// The flag counts as muted only when the stored value is exactly 1.
	/// </summary>
	public static bool isMuteMusic{
		get {
				return LocalDataMgr.GetPlayerPrefsInt("MuteMusic") == 1;

		}
	}

	public static bool isMuteSound{
		get {
				return LocalDataMgr.GetPlayerPrefsInt("MuteSound") == 1;

		}
	}

	/// <summary>
	/// When save is false, only the entries already playing are muted, and later plays still follow
	/// the stored flag.
	/// </summary>
	public void MuteMusic(bool save = true){
		AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
		foreach(AudioPrefab ap in aps){
			if(ap.audioType == AudioType.MUSIC)
			{
				ap.Mute();
			}
		}
		if(save)
		{
			LocalDataMgr.SetPlayerPrefsInt("MuteMusic",1);
		}
	}

	public void MuteSound(bool save = true){
		AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
		foreach(AudioPrefab ap in aps){
			if(ap.audioType == AudioType.SOUND)
			{
				ap.Mute();
			}
		}
		if(save)
		{
			LocalDataMgr.SetPlayerPrefsInt("MuteSound",1);
		}
	}

	public void OpenMusic(bool save = true){
		AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
		foreach(AudioPrefab ap in aps){
			if(ap.audioType == AudioType.MUSIC)
			{
				ap.Open();
			}
		}
		if(save)
		{
			LocalDataMgr.SetPlayerPrefsInt("MuteMusic",0);
		}
	}

	public void OpenSound(bool save = true){
		AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
		foreach(AudioPrefab ap in aps){
			if(ap.audioType == AudioType.SOUND)
			{
				ap.Open();
			}
		}
		if(save)
		{
			LocalDataMgr.SetPlayerPrefsInt("MuteSound",0);
		}
	}

	/// <summary>
	/// Destroys every entry whose object name matches, of either type.
	/// </summary>
	public void StopEffect(AudioClip clip){
		if(clip == null)
		{
			return;
		}
		AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
		foreach(AudioPrefab ap in aps){
			if(ap.name == clip.name)
			{
				GameObject.Destroy(ap.gameObject);
			}
		}
	}

	public void StopEffect(string clipName){
		AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
		foreach(AudioPrefab ap in aps){
			if(ap.name == clipName)
			{
				GameObject.Destroy(ap.gameObject);
			}
		}
	}

	/// <summary>
	/// Music entries are destroyed rather than paused, so resuming means playing them again.
	/// </summary>
	public void StopMusic(){
		AudioPrefab[] aps = transform.GetComponentsInChildren<AudioPrefab>();
		foreach(AudioPrefab ap in aps){
			if(ap.audioType == AudioType.MUSIC)
			{
				GameObject.Destroy(ap.gameObject);
			}
		}
	}

	/// <summary>
	/// The listener lives on the manager's object, so this deactivates the manager and every entry
	/// under it, sounds included, and its Update stops running.
	/// </summary>
	public void PauseMusic(){
		if(mListener != null)
		{
			mListener.gameObject.SetActive(false);
		}
	}

	public void ResumMusic(){
		if(mListener != null)
		{
			mListener.gameObject.SetActive(true);
		}
	}

	void Update () {
		// The TargetObj getter resolves and caches the camera before the field is read.
		if(TargetObj != null && targetObj != null){
			Vector3 pos = targetObj.transform.position;
			transform.position = pos;
		}
	}

	void OnDestroy(){
	}

}
