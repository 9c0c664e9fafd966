using System.Web;

public abstract class ManagedIISProvider
{
    /// <summary>
    /// Gets the ManagedIIS object from app cache
    /// </summary>
    /// <returns>cached ManagedIIS object</returns>
    public static ManagedIIS GetIIS()
    {
        // Returns null when the application state holds no ManagedIIS under this key.
        return HttpContext.Current.Application["managed-iis"] as ManagedIIS;
    }

    /// <summary>
    /// Gets ApplicationPart type
    /// </summary>
    /// <returns>ApplicationPools type</returns>
    public static ApplicationPartType GetAppPartType()
    {
        return ApplicationPartType.ApplicationPools;
    }
}
