/*
 * At start, fades every assigned flag sprite to 0.3 alpha and disables its box collider so it no
 * longer receives clicks.
 */
using UnityEngine;
using Assets.Scripts;

class BloqueiaBandeiras : MonoBehaviour {
	
	public GameObject[] blockBandeiras;

	void Start () {
		for (int i = 0; i < blockBandeiras.Length; i++) {
			if(blockBandeiras[i] != null){
				SpriteRenderer sprite = blockBandeiras[i].GetComponent<SpriteRenderer>();
				Color cor = new Color(255,255,255,0.3f);
				sprite.color = cor;
				blockBandeiras[i].GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
}
