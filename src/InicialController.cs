/*
 * Drives the start screen: it sends the player to the policy scene until the policy is accepted,
 * and routes clicks on the new-player button, the form backdrop and the delete popup. Cadastrar
 * and BotaoController call back into it: ContinuaCadastro moves from the name and avatar step to
 * the language step, and FechaCadastro closes the form. Coroutines wait for each animation before
 * swapping or hiding objects.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class InicialController : MonoBehaviour {

	public GameObject menuCadastro;
	public GameObject audioMenu;
	public GameObject cadastar;
	public GameObject popUpExcluir;
	public GameObject ConteudoCadastro;
	public GameObject ConteudoIdioma;
	public GameObject[] botoesSlot;
	private Camera cameraGUI;
	public GameObject fundo;

	void Start () {
		// PlayerPrefs.GetInt returns 0 when the key was never set, so a first run goes to the
		// policy scene; LoadLevel does not end Start, so the rest still runs.
		int aceitou = PlayerPrefs.GetInt ("politica");
		if (aceitou == 0) {
			Application.LoadLevel ("Politica"+Sessao.ratio);
		}
		
		// Instantiate names a copy after its prefab plus "(Clone)", so this skips a second
		// background when one already exists.
		if (!GameObject.Find ("Fundo(Clone)")) {
			Instantiate(fundo);
		}
		
		cameraGUI = GameObject.FindWithTag("CameraGUI").camera;	
	}
	
	void Update () {
		inputController ();
	}
	
	
	void inputController(){

		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		
		if(Input.GetMouseButtonDown(0)){
			RaycastHit raycastHit;
			Ray ray = cameraGUI.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out raycastHit)){
				switch(raycastHit.collider.name){
				case "BotaoNovo" : 
					if(VerificaSlotLivre() == -1){
						print ("ERRO - Maximo de cadastro possivel!!!");
						return;
					}
					menuCadastro.SetActive(true);
					// A 220 Hz low-pass cutoff muffles the menu audio while the form is open, and
					// 22000 Hz restores it.
					audioMenu.GetComponent<AudioLowPassFilter>().cutoffFrequency = 220f;
					GameObject.Find("anima_botao_novo").GetComponent<Animator>().SetBool("minimiza", true);
					GameObject.Find("anima_botao_novo").GetComponent<Animator>().SetBool("maximiza", false);
					StartCoroutine(LiberaTxtLabel(2f));
					break;
				case "Fora":
					// The backdrop closes the form only during the name and avatar step.
					if(!ConteudoIdioma.activeInHierarchy){
						StartCoroutine(FechaMenu(2f));
					}
					break;
				case "BotaoOK":
					// The 1-based slot id comes from the held button; setSlotLivre(false) is then
					// overwritten by CarregaBotao, which frees the slot once no player is found.
					ExcluirUmCadastro(BotaoController.idChamaPopUp, BotaoController.avatarChamaPopUp);
					botoesSlot[BotaoController.idChamaPopUp-1].GetComponent<BotaoController>().setSlotLivre(false);
					botoesSlot[BotaoController.idChamaPopUp-1].GetComponent<BotaoController>().CarregaBotao();
					StartCoroutine(FechaPopUp(2f));
					break;
				case "BotaoCancel":
					StartCoroutine(FechaPopUp(2f));
					break;
				case "politica":
					Application.LoadLevel("Politica"+Sessao.ratio);
					break;
				}
			}
		}
	}

	
	public void ExcluirUmCadastro(int id, string avatar){
		print ("Cadastro com id " + id + " excluido!");
		Jogador.RemoveJogador (id);
		cadastar.GetComponent<Cadastrar>().TrataAvatarDisponivel(avatar, false);
	}
	
	public void ContinuaCadastro(){
		audioMenu.GetComponent<AudioLowPassFilter>().cutoffFrequency = 22000f;
		cadastar.GetComponent<Cadastrar>().setIsLiberaTxtLabel(true);
		// Keeps the text field enabled but empty during the language step.
		cadastar.GetComponent<Cadastrar>().ApagaTxtField();
		StartCoroutine(ContinuaMenu(1f));
	}
	
	public void FechaCadastro(){
		audioMenu.GetComponent<AudioLowPassFilter>().cutoffFrequency = 22000f;
		cadastar.GetComponent<Cadastrar>().setIsLiberaTxtLabel(false);
		cadastar.GetComponent<Cadastrar>().ApagaTxtField();
		StartCoroutine(FechaMenu(1f));
	}

	IEnumerator LiberaTxtLabel(float tempo){
		yield return new WaitForSeconds(tempo);
		cadastar.GetComponent<Cadastrar>().setIsLiberaTxtLabel(true);
		cadastar.GetComponent<Cadastrar>().lblNome.SetActive(true);
	}
	
	IEnumerator FechaPopUp(float tempo){
		GameObject.Find("AnimaBoxPopUp").GetComponent<Animator>().SetBool("isSaindo", true);
		GameObject.Find("AnimaBoxPopUp").GetComponent<Animator>().SetBool("isEntrando", false);
		GameObject.Find("FundoPopUp").GetComponent<Animator>().SetBool("isSaindo", true);
		GameObject.Find("FundoPopUp").GetComponent<Animator>().SetBool("isEntrando", false);
		yield return new WaitForSeconds(tempo);
		popUpExcluir.SetActive(false);
		// Clearing isPupUp only after the animation keeps slot buttons from loading a session
		// while the popup is leaving.
		BotaoController.isPupUp = false;
	}
	
	IEnumerator ContinuaMenu(float tempo){
		GameObject.Find("Anima_box").GetComponent<Animator>().SetBool("isSaindo", true);
		GameObject.Find("Anima_box").GetComponent<Animator>().SetBool("isEntrando", false);
		yield return new WaitForSeconds(tempo);
		AbreIdioma();
	}
	
	void AbreIdioma(){
		ConteudoCadastro.SetActive(false);
		ConteudoIdioma.SetActive(true);
		GameObject.Find("Anima_box").GetComponent<Animator>().SetBool("isSaindo", false);
		GameObject.Find("Anima_box").GetComponent<Animator>().SetBool("isEntrando", true);
	}
	
	IEnumerator FechaMenu(float tempo){
		GameObject.Find("Anima_box").GetComponent<Animator>().SetBool("isSaindo", true);
		GameObject.Find("Anima_box").GetComponent<Animator>().SetBool("isEntrando", false);
		GameObject.Find("anima_botao_novo").GetComponent<Animator>().SetBool("minimiza", false);
		GameObject.Find("anima_botao_novo").GetComponent<Animator>().SetBool("maximiza", true);
		GameObject.Find("Fundo_lock").GetComponent<Animator>().SetBool("isSaindo", true);
		GameObject.Find("Fundo_lock").GetComponent<Animator>().SetBool("isEntrando", false);
		yield return new WaitForSeconds(tempo);
		// Restores the name step's content after the closing animation, so the next opening starts
		// there.
		ConteudoCadastro.SetActive(true);
		ConteudoIdioma.SetActive(false);
		cadastar.SetActive(false);
	}
	
	/// <summary>
	/// Same scan as Cadastrar.VerificaSlotLivre: the first free slot's 1-based id, or -1 when all
	/// are taken.
	/// </summary>
	public int VerificaSlotLivre(){
		for (int i = 0; i < botoesSlot.Length; i++) {
			if(botoesSlot[i].GetComponent<BotaoController>().getSlotLivre()){
				return botoesSlot [i].GetComponent<BotaoController> ().idBotao;
			}
		}
		
		return -1;	
	}
}
