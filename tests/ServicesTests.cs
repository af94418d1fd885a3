using System;
using System.IO;
using Uniject.Impl;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ServicesTests
{
	public ServicesTests ()
	{
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), "flightgame-tests-" + Guid.NewGuid ().ToString ("N"));
		Engine.Reset ();
	}

	[Fact]
	public void PlayerPrefsStorageWritesThroughToPlayerPrefs ()
	{
		var storage = new UnityPlayerPrefsStorage ();
		storage.SetInt ("coins", 7);
		storage.SetString ("pilot", "Ana");
		Assert.Equal (7, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("Ana", storage.GetString ("pilot", ""));
	}
}
