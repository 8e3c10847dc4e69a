using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine with its own persistentDataPath, as a fresh install.</summary>
public abstract class Igra : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "igra-test-" + Guid.NewGuid().ToString("N"));

	protected Igra()
	{
		Debug.Print = false;
		Host.Reset(folder);
		Konstante.brojKoina = 0;
		Konstante.brojDijamanata = 0;
	}

	/// <summary>A scene object with a component whose fields the scene would set before Awake.</summary>
	protected static T Objekat<T>(string ime, Action<T> polja = null) where T : MonoBehaviour
	{
		T c = null;
		Host.Scene(() => { c = new GameObject(ime).AddComponent<T>(); polja?.Invoke(c); });
		return c;
	}

	public void Dispose()
	{
		Host.Reset(folder);
		try { Directory.Delete(folder, true); } catch (IOException) { }
	}
}
