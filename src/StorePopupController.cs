using UnityEngine;
using UnityEngine.UI;

public class StorePopupController : MonoBehaviour
{
    private GameObject m_background;
    /// <summary>
    /// Colour parts are in the 0–1 range: near-black at 60% opacity.
    /// </summary>
    public Color backgroundColor = new Color(10f/255f,10f/255f,10f/255f,0.6f); 


    void Start()
    {
	
    }

    // Update is called once per frame
    void Update()
    {

    }
}
