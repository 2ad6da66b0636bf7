/*
 * Asks a new LevelServer for levels in Start and takes the answer through the delegate methods. On
 * success, Levels is replaced with the Level objects in the response. On failure, the error is
 * logged and the previous list is kept. SetLevelComplete saves a level number under
 * LAST_LEVEL_KEY.
 */
using Core.Utils;
using HoopSmashServerObject;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : RequestBaseBehaviour, LevelServer.IDelegate
{
	public const string LAST_LEVEL_KEY = "LAST_LEVEL_COMPLETE";

	public List<Level> Levels { get; private set; } = new List<Level>();

	public void GetLevelsSuccess(Kanga.ResponseObjectHandler objHandler)
	{
		this.Levels = objHandler.GetObjects<Level>();
	}

	public void GetLevelsFail(Hashtable error)
	{
		Debug.Log("GetLevels failed: " + error["error"]);
	}

	public void SetLevelComplete(int level)
	{
		PlayerPrefs.SetInt(LAST_LEVEL_KEY, level);
	}

	#region overrides

	protected override void Start()
	{
		base.Start();

		new LevelServer(this).GetLevels();
	}

	#endregion
}
