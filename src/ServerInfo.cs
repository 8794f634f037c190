/*
 * Holds version, server and resource settings as inspector-editable fields on one object that
 * survives scene loads.
 */
using UnityEngine;

public class ServerInfo : MonoBehaviour {
	
	public string m_strVersion = "1.1.5.2000";
	
	public string m_strServer = "http://203.0.113.10:10866/";
	public string m_ResServer = "203.0.113.16";
	
	public int m_ResVersion = 0;
	public int m_ResSize =0;
	public string  m_ResMd5 = "6F8B3652FB280D1B5026DE11FD0E4665";
	
	public string m_strKeys = "12345678";
	public string m_KeyVal = "ResVersion";
	
	
	static ServerInfo pInit = null;
	
	void Awake(){
		// The instance that runs Awake last replaces pInit, and GetInit returns it.
		pInit = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public static ServerInfo GetInit(){
		return pInit;
	}
}
