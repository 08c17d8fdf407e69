/*
 * On scene start, recomputes each planet's state from the whole days since its stored date and
 * from its points. It saves the state to Sessao and passes it, with the day count, to the planet's
 * PlanetasController, then saves the player. A planet with one point, more than one day old and
 * not in state 2 is also reset to state 0 on a 0-or-1 draw, so half the time.
 */
using UnityEngine;
using System;
using Assets.Scripts;

public class EmotController : MonoBehaviour {

	public GameObject[] planetas;
	/// <summary>
	/// Shared between the two methods: VerificaData writes it for the planet being checked, and
	/// inicializaPlanetas reads it right after.
	/// </summary>
	int diferenca = 0;
	
	private void Start(){
		inicializaPlanetas();
	}

	private void inicializaPlanetas(){
		for(int i = 0 ; i < planetas.Length ; i++){
			VerificaData(i);
			if(Sessao.pontos[i] == Planeta.GET_UM_PONTO && diferenca > 1 && Sessao.estados[i] != 2){
				int rand = UnityEngine.Random.Range(0,2);
				if(rand > 0){
					Sessao.SetEstadoPlaneta(i, 0);
					planetas[i].GetComponent<PlanetasController>().defineEstadoPlaneta(0, diferenca);
				}
			}
		}
		Sessao.SalvaJogador();
	}
	
	private void VerificaData(int indice){
		DateTime dtHoje = DateTime.Now;
		DateTime dtInicial = Sessao.datas[indice];
		
		TimeSpan diffDate = dtHoje.Subtract(dtInicial);
		diferenca = diffDate.Days;
		int estado = 0;
		// Once a day has passed, more than three days or a stored state of 2 gives state 2. For
		// example, two points after two days give state 1, and one point after two days gives
		// state 0.
		if(diferenca > 0){
			if(diferenca > 3 || Sessao.estados[indice] == 2){
				estado = 2;
			}else {
				if(Sessao.pontos[indice] == Planeta.GET_UM_PONTO && diferenca == 1){
					estado = 1;
				}else if(Sessao.pontos[indice] == Planeta.GET_UM_PONTO && diferenca > 1){
					estado = 0;
				}
				if(Sessao.pontos[indice] == Planeta.GET_DOIS_PONTOS && diferenca < 4){
					estado = 1;
				}else if(Sessao.pontos[indice] == Planeta.GET_DOIS_PONTOS && diferenca > 3){
					estado = 2;
				}
			}
		}else{
			// On the same day, a stored nonzero state is kept. Otherwise no points give state 2
			// and any points give state 1.
			if(Sessao.estados[indice] > 0){ //estado forcado
				estado = Sessao.estados[indice];
			}else{
				if(Sessao.pontos[indice] == Planeta.GET_NENHUM_PONTO){
					estado = 2;
				}else if(Sessao.pontos[indice] > Planeta.GET_NENHUM_PONTO){
					estado = 1;
				}
			}
		}
		
		Sessao.SetEstadoPlaneta(indice, estado);
		planetas[indice].GetComponent<PlanetasController>().defineEstadoPlaneta(estado, diferenca);
	}
}
