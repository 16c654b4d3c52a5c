/*
 * Scene UI helper reached through a lazily found singleton: it shows or hides all listed UI
 * objects together and resets TextureObjectManager's current texture object by hiding its content
 * and flagging it and the manager.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	#region Properties

	public GameObject[] m_UIObjects;
	private bool Access = false;
	private byte[] imagebytes;
	
	private static UIManager instance;
	
	public static UIManager Instance{
		get{
			// A null result is not cached, so the scene is searched again on the next access.
			if(instance == null){
				instance = FindObjectOfType(typeof(UIManager)) as UIManager;
			}
			return instance;
		}
	}
	#endregion
	public void ShowOrHideAllUI(bool isChange){
		for(int i = 0, iMax = m_UIObjects.Length; i < iMax; i ++){
			m_UIObjects[i].SetActive(isChange);
		}
	}

	private bool save = false;
	public void RestetTexture(){
		if(TextureObjectManager.Instance.m_CurrentTextureObject != null){
			TextureObjectManager.Instance.m_CurrentTextureObject.m_Content.SetActive(false);
			TextureObjectManager.Instance.m_CurrentTextureObject.m_Change = true;
			TextureObjectManager.Instance.m_Reset = true;
		}
	}

	public GameObject cam;
}
