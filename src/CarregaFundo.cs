/*
 * Turns on the background for the planet named in StaticController.planeta and turns the rest off.
 */
using UnityEngine;

public class CarregaFundo : MonoBehaviour {
	
	public GameObject[] cenarioPlaneta;	
	
	// Use this for initialization
	void Start () {
		ativaPlanetaDaVez ();
	}
	
	
	void ativaPlanetaDaVez(){
		// An unrecognized name matches no case, so every background keeps its state from the
		// scene.
		switch (StaticController.planeta) {
		case "PlanetaLava":
			desativaTodosCenarios();
			cenarioPlaneta[0].SetActive(true);
			break;
		case "PlanetaDeserto":
			desativaTodosCenarios();
			cenarioPlaneta[1].SetActive(true);
			break;
		case "PlanetaTrem":
			desativaTodosCenarios();
			cenarioPlaneta[2].SetActive(true);
			break;
		case "PlanetaAgua":
			desativaTodosCenarios();
			cenarioPlaneta[3].SetActive(true);
			break;
		case "PlanetaGelo":
			desativaTodosCenarios();
			cenarioPlaneta[4].SetActive(true);
			break;
		}
	}
	
	void desativaTodosCenarios(){
		for (int i = 0; i < cenarioPlaneta.Length; i++) {
			cenarioPlaneta[i].SetActive(false);
		}
	}
}
