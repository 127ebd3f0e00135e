/// <summary>
/// A notice listener: NoticeMgr calls callListener for each name that hasListener returned.
/// </summary>
public interface INotice
{
	string[] hasListener();
	void callListener(string noticeName, object[] args = null);
}
