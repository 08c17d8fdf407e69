using UnityEngine;
using Assets.Scripts;

/// <summary>
/// A planet of the planet screen: shows the face of its state, one child per state, and a click
/// enters its world. The object's name is the world's name.
/// </summary>
public class PlanetasController : MonoBehaviour {
	
	public int idPlaneta;
	public GameObject[] estados;
	
	public void defineEstadoPlaneta(int estado, int diferenca){
		for (int i = 0; i < estados.Length; i++) {
			estados[i].SetActive(i == estado);
		}
	}
	
	void OnMouseUp(){
		SessaoJogo.idPlanetaSessao = idPlaneta;
		StaticController.planeta = gameObject.name;
		Application.LoadLevel("Jogo" + Sessao.ratio);
	}
}
