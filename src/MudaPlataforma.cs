/*
 * Shows one background for the current planet. It hides every entry of fundos, then turns on one
 * of the two entries that belong to that planet, chosen at random.
 */
using System;
using Assets.Scripts;
using UnityEngine;

public class MudaPlataforma : MonoBehaviour {
    public GameObject[] fundos;
	
	private void Start(){
		DesativaFundos();
		GetFundo(SessaoJogo.idPlanetaSessao).SetActive(true);
	}
	
	private GameObject GetFundo(int idPlaneta){
		GameObject fundo = null;
		// Planet n uses fundos[2n] or fundos[2n+1], so planet 3 gives index 6 or 7. A planet index
		// outside 0 to 4 returns null.
		int randon = UnityEngine.Random.Range(0,2);
		switch(idPlaneta){
			case 0:
				if(randon == 0)
					fundo = fundos[0];
				else
					fundo = fundos[1];
				break;
			case 1:
				if(randon == 0)
					fundo = fundos[2];
				else
					fundo = fundos[3];
				break;
			case 2:
				if(randon == 0)
					fundo = fundos[4];
				else
					fundo = fundos[5];
				break;
			case 3:
				if(randon == 0)
					fundo = fundos[6];
				else
					fundo = fundos[7];
				break;
			case 4:
				if(randon == 0)
					fundo = fundos[8];
				else
					fundo = fundos[9];
				break;
		}
		return fundo;
	}
	
	private void DesativaFundos(){
		for(int i = 0; i < fundos.Length ; i++){
			fundos[i].SetActive(false);
		}
	}
}
