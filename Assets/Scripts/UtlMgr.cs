/// <summary>
/// Holds one instance of each utility, all created together in the constructor; other code reaches
/// them as App.ins.utlMgr, as SkillUtl, CAction and LanguageMgr do.
/// </summary>
public class UtlMgr
{
    public ReflexUtl reflexUtil;
    public ReplaceUtl replaceUtl;
    public RandomUtl randomUtl;
    public ResUtl resUtl;
    public TimerUtl timerUtl;
    public UrlUtl urlUtil;
	public CommonUtl commonUtl;
    public SkillUtl skillUtl;

    public UtlMgr()
    {
        this.reflexUtil = new ReflexUtl();
        this.replaceUtl = new ReplaceUtl();
        this.randomUtl = new RandomUtl();
        this.resUtl = new ResUtl();
        this.timerUtl = new TimerUtl();
        this.urlUtil = new UrlUtl();
		this.commonUtl = new CommonUtl ();
        this.skillUtl = new SkillUtl();

    }
}
