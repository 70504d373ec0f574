/*
 * Holds the client session: device key, version, avatar and map component, exposed through a
 * static Instance that must be assigned from outside. The constructor builds empty objects, and
 * Reset marks a first install, takes the key from the device id and the version from ParamDefs,
 * and reinitialises the same avatar and map objects in place.
 */
using UnityEngine;

public class AGameClient {

    public string key;

    public string version;
    public Avatar myAvatar;
    public MapComponent  mapComponent;

	public bool isFirstInstall;

	public AGameClient()
    {
		isFirstInstall = false;
        key = string.Empty;
        version = string.Empty;
        myAvatar = new  Avatar();
		mapComponent = new MapComponent ();
    }

    private static AGameClient mInstance;
    public static AGameClient Instance
    {
        get
        {
            return mInstance;
        }
        set
        {
            mInstance = value;
        }
    }

    public void Reset()
    {
		isFirstInstall = true;
		key = SystemInfo.deviceUniqueIdentifier;
        version = ParamDefs.curversion;
        myAvatar.Init();
		mapComponent.Init ();
    }
}
