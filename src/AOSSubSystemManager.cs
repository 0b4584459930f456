using System.Net.NetworkInformation;

// Android subsystem bridge. No Android here: the MAC address comes from this machine's network
// interfaces, and there is no push service, so the GCM registration id stays empty.
public class AOSSubSystemManager
{
    public static AOSSubSystemManager Get
    {
        get { return Singleton<AOSSubSystemManager>.Instance; }
    }

    public string GetMacAddress()
    {
        foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
        {
            string mac = ni.GetPhysicalAddress().ToString();
            if (mac.Length > 0)
                return mac;
        }
        return string.Empty;
    }

    public string GetGCMRegId()
    {
        return string.Empty;
    }
}
