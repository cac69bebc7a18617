/*
 * Each time the object is enabled, deactivates every non-null object in DisableArray and, if
 * enablingColider is set, turns its own BoxCollider2D back on.
 */
using UnityEngine;

public class DisableOnStart : MonoBehaviour {

    public GameObject[] DisableArray;
    public bool enablingColider;

	// Use this for initialization
	void Start () {
        
	}



        /// <summary>
        /// This runs on every enable, not once, so the listed objects are hidden again whenever
        /// this object becomes active.
        /// </summary>
        void OnEnable()
        {
            for (int i = 0; i < DisableArray.Length;i++ )
            {
                if (DisableArray[i] != null)
                {
                    DisableArray[i].SetActive(false);
                }
               
                
            }
            if(enablingColider)
            {
                this.GetComponent<BoxCollider2D>().enabled = true;
            }
           
        }

	// Update is called once per frame
	void Update () {
	

	}
}
