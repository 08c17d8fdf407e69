/*
 * Shows a per-planet progress bar whose letter panels grow more opaque with each hit. Start picks
 * the bar prefab by the session planet's difficulty and parents it under the pivot, and Base calls
 * PintaLetra after correct catches.
 */
using UnityEngine;

using Assets.Scripts;

public class BarraProgresso : MonoBehaviour {
	
	public GameObject[] barras;
	public GameObject[] barras_m;
	public GameObject pivot;
	GameObject barraDaVez;
	private float[] incrementAlpha = new float[]{0.3f, 0.7f, 1f};
	
	// Use this for initialization
	void Start () {
		// Difficulties above 1 are clamped to 2, which creates no bar, so PosBarra and Base both
		// skip the bar then.
		int dificuldade = Sessao.dificuldades[SessaoJogo.idPlanetaSessao];
		if(dificuldade > 1){
			dificuldade = 2;	
		}
		DefineBarra(dificuldade);
		PosBarra();
	}
	
	void DefineBarra(int idBarra){
		switch (idBarra) {
		case 0:
			barraDaVez = Instantiate(barras[SessaoJogo.idPlanetaSessao]) as GameObject;
			break;
		case 1:
			barraDaVez = Instantiate(barras_m[SessaoJogo.idPlanetaSessao]) as GameObject;
			break;
		case 2:
			break;
		}
		
	}

	void PosBarra(){
		if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] < 2){
			barraDaVez.transform.position = pivot.transform.position;
			barraDaVez.transform.parent = pivot.transform;
		}
	}
	
	//Pinta a letra.
	public void PintaLetra(string letra, int qntAcertos){
		GameObject painel = Auxiliar.GetChildName (barraDaVez, "Painel_" + letra);
		SpriteRenderer sprite = painel.GetComponent<SpriteRenderer>();

		print ("alpha: " + incrementAlpha[qntAcertos]);

		
		// qntAcertos is the hit count before this hit, so hits one to three give alpha 0.3, 0.7
		// and 1.
		Color cor = new Color(255,255,255, incrementAlpha[qntAcertos]);
		sprite.color = cor;

		print ("alpha no elemento: " +sprite.color.a);
	}
}
