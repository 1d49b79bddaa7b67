/// <summary>
/// Local notifications; the game only enables it.
/// </summary>
public class ZNotificationMgr : ZSingleton<ZNotificationMgr>
{
}
