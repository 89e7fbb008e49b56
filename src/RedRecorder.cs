/*
 * Writes level events to the debug log as JSON, prefixed with "RedRecorder". Because of the
 * Conditional attribute, calls to LevelInfoEvent are removed unless OPEN_DEBUG is defined.
 */
using System.Diagnostics;
using UnityEngine;

public class RedRecorder
{
	[Conditional("OPEN_DEBUG")]
	public static void LevelInfoEvent(int level, RedRecorder.LevelStatus status, int arrow, int score, int star, int fps, string record)
	{
		RedRecordData data = new RedRecordData { className = "RedRecordData", level = level, levelState = (int)status, moves = arrow, score = score, star = star, fps = fps, screenInfo = record };
		UnityEngine.Debug.Log("RedRecorder " + JsonUtility.ToJson(data));
	}

	public enum LevelStatus
	{
		/// <summary>
		/// The values run from 1 to 5, and the int cast stores them in levelState.
		/// </summary>
		LevelState_start = 1,
		LevelState_finish,
		LevelState_fail,
		LevelState_quit,
		LevelState_retry
	}
}
