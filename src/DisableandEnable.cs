using UnityEngine;

/// <summary>
/// Mirrors the base class: objects hidden on enable come back on disable.
/// </summary>
public class DisableandEnable : DisableOnStart {

	// Use this for initialization
	void Start () {
	
	}

   
        /// <summary>
        /// Shows the listed objects again and skips null entries. The collider is left as it is.
        /// </summary>
        void OnDisable()
        {
            for (int i = 0; i < DisableArray.Length; i++)
            {
                if (DisableArray[i] != null)
                {
                    DisableArray[i].SetActive(true);


                }
            }
        }
    


	// Update is called once per frame
	void Update () {
	
	}
}
