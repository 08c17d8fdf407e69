/*
 * Runs the in-game screen. On start it stamps the current planet's date, turns spawning back on,
 * clears the end flag and matches the sound icons to the listener volume. A click is raycast
 * through the GUI camera for the menu popup, its OK and Cancel buttons and the sound toggle, and
 * through the game camera to log a letter's name. Opening the popup pauses the session and lowers
 * the volume. Closing it plays the exit animations and unpauses, and after OK it also marks the
 * planet as left with no points and loads the menu scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts;
using UnityEngine;

public class JogoController : MonoBehaviour {
	public GameObject popUp;
	
	private Camera cameraGUI;
	private Camera cameraJogo;
	
	private bool isVoltar;
	
	public GameObject SomLigado;
	public GameObject SomDesligado;
	
	private void Start(){
		isVoltar = false;
		// Cameras are found by object name, so the scene must hold objects named Camera_GUI and
		// !CameraJogo.
		cameraGUI = GameObject.Find("Camera_GUI").camera;
		cameraJogo = GameObject.Find("!CameraJogo").camera;

		DateTime dt = DateTime.Now;
		Sessao.SetData(SessaoJogo.idPlanetaSessao, dt);
		
		SessaoJogo.isGeraSuporte = true;
		SessaoJogo.isFim = false;
		
		VerificaAudioInit();
	}
	
	private void VerificaAudioInit(){
		// Sets only the muted icons. The default icon state is left as the scene defines it.
		if(AudioListener.volume <= 0){
			SomLigado.SetActive(false);
			SomDesligado.SetActive(true);
		}
	}
	
	private void ControleAudio(){
		if(AudioListener.volume > 0){
			AudioListener.volume = 0;
			SomLigado.SetActive(false);
			SomDesligado.SetActive(true);
		}else{
			AudioListener.volume = 1;
			SomLigado.SetActive(true);
			SomDesligado.SetActive(false);
		}
	}
	
	private void Update(){
		inputController();
		GameLogic();
	}
	
	private void inputController(){
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			Ray ray = cameraGUI.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				switch(hit.collider.name)
				{
					case "iconeMenuLateral":
						popUp.SetActive(true);
						// Lowers the volume to 0.1 only when sound is on, so a muted game stays
						// muted.
						if(AudioListener.volume > 0){
							AudioListener.volume = 0.1f;
						}
						print("iconeMenuLateral");
						SessaoJogo.isOnPause = true;
						break;
					case "BotaoOK":
						isVoltar = true;
						// OK waits 2 seconds and Cancel 1.1 seconds before the popup is hidden and
						// the pause is lifted.
						StartCoroutine(fechaPopUp(2));
						break;
					case "BotaoCancel":
						StartCoroutine(fechaPopUp(1.1f));
						break;
					case "BotaoSom":
						ControleAudio();
						break;
				}
			}
		}
		
		// Tests the same click a second time against the game camera, so one click can hit both a
		// GUI collider and a letter.
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			Ray ray = cameraJogo.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				switch(hit.collider.name)
				{
					case "letra":
						GameObject go = hit.collider.gameObject;
						print("Nome letra: " + go.GetComponentInChildren<Letra>().getNomeLetra());
						break;
				}
			}
		}
	}
	
	private void GameLogic(){
		
	}
	
	private IEnumerator fechaPopUp(float tempo){
		// Any nonzero volume, including the 0.1 set when the popup opened, goes back to full.
		if(AudioListener.volume > 0){
			AudioListener.volume = 1;
		}
		
		GameObject.Find("AnimaBoxPopUp").GetComponent<Animator>().SetBool("isSaindo", true);
		GameObject.Find("AnimaBoxPopUp").GetComponent<Animator>().SetBool("isEntrando", false);
		
		GameObject.Find("FundoPopUp").GetComponent<Animator>().SetBool("isSaindo", true);
		GameObject.Find("FundoPopUp").GetComponent<Animator>().SetBool("isEntrando", false);
		
		yield return new WaitForSeconds(tempo);
		if(isVoltar){
			// Started as a separate coroutine, so the popup still closes and unpauses right away
			// while the scene load follows 2 seconds later.
			StartCoroutine(saidaDoPlaneta(2));
		}
		popUp.SetActive(false);
		BotaoController.isPupUp = false;
		SessaoJogo.isOnPause = false;
	}
	
	private IEnumerator saidaDoPlaneta(float tempo){
		// Leaving a planet counts as a loss: state 2, no points, and the date is stamped now.
		Sessao.SetEstadoPlaneta(SessaoJogo.idPlanetaSessao, 2);
		Sessao.SetPontos(SessaoJogo.idPlanetaSessao, Planeta.GET_NENHUM_PONTO);
		
		DateTime dt = DateTime.Now;
		Sessao.SetData(SessaoJogo.idPlanetaSessao, dt);
				
		GameObject.Find("!CameraJogo").GetComponent<Animator>().SetBool("isSaidaPlaneta", true);
		yield return new WaitForSeconds(tempo);
		// The scene name is Menu followed by Sessao.ratio.
		Application.LoadLevel("Menu" + Sessao.ratio);
	}
}
