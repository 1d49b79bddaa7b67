/*
 * Enumerates the results a native dialog can report; ZRewardsMgr acts only on YES.
 */
using UnityEngine;

public enum MNDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
