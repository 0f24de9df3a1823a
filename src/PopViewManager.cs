/*
 * Creates popups as children of uiRoot from prefabs under Resources/View_UI, so uiRoot must be set
 * before any call. Each tip or error adds a new View_Tip and returns it. The waiting mask is made
 * once and after that is only shown or hidden.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The popups of the screens, under uiRoot: the waiting mask, tips and errors.
/// </summary>
public class PopViewManager
{
	public static GameObject uiRoot;
	private static GameObject waitingMask;

	/// <summary>
	/// One mask under uiRoot, shown while a request is out.
	/// </summary>
	public static void showWaiting(bool pIsShow)
	{
		// The mask is kept in a static field and reused; when it is null or destroyed (Unity's ==
		// null), a new one is made.
		if (waitingMask == null)
		{
			waitingMask = NGUITools.AddChild(uiRoot, Resources.Load("View_UI/View_Waiting") as GameObject);
		}
		waitingMask.SetActive(pIsShow);
	}

	public static BaseView showTipGetFortune(FortuneType pType, long pNumber)
	{
		// For example, 250000 goes through getShortNumber as 250000 / 1000 = 250, so the text is
		// "+250K " followed by pType's name, in yellow.
		return showTip("+" + NounMapper.getShortNumber(pNumber) + " " + pType, Color.yellow);
	}

	public static BaseView showError(bool pIsError, string pMessage, bool pHasCancel, bool pHasConfirm)
	{
		// An error shows in red, anything else in white.
		return showTip(pMessage, pIsError ? Color.red : Color.white);
	}

	public static View_SkillMultipleChoose openView_SkillMultipleChoose(List<long> pChoosedIds, int pMax)
	{
		View_SkillMultipleChoose tView = NGUITools.AddChild(uiRoot, Resources.Load("View_UI/View_SkillMultipleChoose") as GameObject).GetComponent<View_SkillMultipleChoose>();
		// initView copies pChoosedIds, so later choosing in the view does not change the caller's
		// list.
		tView.initView(pChoosedIds, pMax);
		return tView;
	}

	private static BaseView showTip(string pText, Color pColor)
	{
		View_Tip tView = NGUITools.AddChild(uiRoot, Resources.Load("View_UI/View_Tip") as GameObject).GetComponent<View_Tip>();
		tView.labelTip.text = pText;
		tView.labelTip.color = pColor;
		return tView;
	}
}
