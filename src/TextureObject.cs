/*
 * Serializable holder linking a collider, an image target and content objects with the renderers
 * whose main texture it swaps; m_Change starts true and is kept out of serialization.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class TextureObject
{
    public Collider m_Collider;
    public GameObject m_ImageTarget;
    public GameObject m_Content;
    public GameObject[] m_MaterialObject;
    List<Renderer> m_RendererComponentL;

    [System.NonSerialized]
    public bool m_Change;

    public TextureObject(){
        m_Change = true;
    }

    public void ChangeTexture(Texture textureNew){
        // The renderer list is built only on the first call, including inactive children, so later
        // edits to m_MaterialObject are not picked up.
        if(m_RendererComponentL == null){
            m_RendererComponentL = new List<Renderer>();
            foreach(GameObject go in m_MaterialObject){
                Renderer[] renderList = go.GetComponentsInChildren<Renderer>(true);
                foreach(Renderer render in renderList){
                    m_RendererComponentL.Add(render);
                }
            }
        }
        foreach(Renderer render in m_RendererComponentL){
            // Reading material gives each renderer its own material instance, so shared materials
            // are left untouched.
            render.material.mainTexture = textureNew;
        }
    }
}
