/*
 * Exposes shared settings through its base class: platform type, a bundle id and a test flag.
 */
using UnityEngine;

public class GameManager : CustomUnitySingletonPersistent<GameManager> {

	public enum GameType {
		Mobile, Web
	}
	public GameType gameType = new GameType();
	public string bundleId;
	public bool isTest = true;
	
	// Use this for initialization
	void Start () {}
}
