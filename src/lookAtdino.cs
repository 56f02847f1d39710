/*
 * Each frame casts a ray from the screen centre up to 1000 units. When the ray hits an object
 * tagged Flesh, the health image is shown and filled to that target's hit points divided by this
 * object's starting hit points.
 */
using UnityEngine;
using UnityEngine.UI;


public class lookAtdino : MonoBehaviour {
	public CharacterDamage _characterDamage;
	public Image health;
	public float divide;
	public Camera cam;
	public float hitp;
	// Use this for initialization
	void Start () {
		_characterDamage = GetComponent<CharacterDamage> ();
		cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
		// Taken once at Start. Example: a target with 50 hit points over a start of 200 fills
		// 0.25.
		divide = _characterDamage.hitPoints;
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		if (Physics.Raycast (cam.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0)), out hit, 1000)) {
			
				if (hit.transform.tag == "Flesh") {
				health.gameObject.SetActive (true);
				health.fillAmount = hit.transform.GetComponent<CharacterDamage> ().hitPoints / divide;


	
			} else 
				
				health.gameObject.SetActive (false);

		}
		
	}
}
