using System.Collections.Generic;

/// <summary>
/// Sends each notice by name to every listener registered for it.
/// </summary>
public class NoticeMgr
{
	public static readonly NoticeMgr instance = new NoticeMgr();
	private Dictionary<string, List<INotice>> listenerDic = new Dictionary<string, List<INotice>>();

	public void registListener(INotice listener, string[] noticeNames)
	{
		foreach (string noticeName in noticeNames)
		{
			List<INotice> list;
			if (!listenerDic.TryGetValue(noticeName, out list))
			{
				list = new List<INotice>();
				listenerDic.Add(noticeName, list);
			}
			if (!list.Contains(listener))
			{
				list.Add(listener);
			}
		}
	}

	public void removeListener(INotice listener, string[] noticeNames)
	{
		foreach (string noticeName in noticeNames)
		{
			List<INotice> list;
			if (listenerDic.TryGetValue(noticeName, out list))
			{
				list.Remove(listener);
			}
		}
	}

	/// <summary>
	/// Walks a copy, so a listener may register, remove or send notices while this one is under
	/// way; a listener removed meanwhile is skipped.
	/// </summary>
	public void callListener(string noticeName, object[] args = null)
	{
		List<INotice> list;
		if (!listenerDic.TryGetValue(noticeName, out list))
		{
			return;
		}
		foreach (INotice listener in list.ToArray())
		{
			if (list.Contains(listener))
			{
				listener.callListener(noticeName, args);
			}
		}
	}
}
