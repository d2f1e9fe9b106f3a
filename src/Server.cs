using UnityEngine;

public class Server : MonoBehaviourSingleton<Server> {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Opens a one-connection server on port 20000.
	/// </summary>
	public void init() {
		Network.InitializeServer(1,20000,true);
	}
}
