/*
 * Reward popup: showReward fills the reward text, shows the panel and hides it after 5 seconds or
 * on click, while reset cancels that timer and click handler.
 */
using System.Collections.Generic;

public class FightResult : CContainer
{
  public FairyGUI.GTextField txtReward;

  public FightResult()
  {
  }

  public void showReward(List<ResVo> value)
  {
    txtReward.text = App.ins.utlMgr.resUtl.getRewardShowStr(value);
    App.ins.utlMgr.timerUtl.regist(5, 1, timerHandler, false);
    onClick.Add(hide);
    show();
  }

  private void timerHandler(TimerVO value)
  {
    hide();
  }

  public override void reset()
  {
    base.reset();
    App.ins.utlMgr.timerUtl.unRegist(timerHandler);
    onClick.Remove(hide);
  }
}
