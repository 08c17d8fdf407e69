/*
 * A saved-player slot button that shows the stored player's name, avatar and flag. A short click
 * loads that player's session, and a press held past a second opens the delete popup. The statics
 * idChamaPopUp, avatarChamaPopUp and isPupUp are shared with the popup handler, which reads the
 * slot to delete and clears isPupUp when the popup closes.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class BotaoController : MonoBehaviour {

	public GameObject popUpExcluir;
	public GameObject cadastrar;
	public GameObject loadBotao;
	public int idBotao;
	/// <summary>
	/// Stays -1 until some slot is held; slot ids are 1-based, since callers index slot arrays with
	/// id minus one.
	/// </summary>
	public static int idChamaPopUp = -1;
	public static string avatarChamaPopUp = string.Empty;
	public TextMesh lblBotao;
	public GameObject[] avatares;
	public GameObject[] bandeiras;
	private bool isSlotLivre = true;
	private string avatar = string.Empty;
	public static bool isPupUp;
	private float delay = 1f;
	private float begin;
	private bool isLoading;

	void Start () {
		CarregaBotao();
}

	void Update () {
	}
	
	void OnMouseUp(){
		loadBotao.SetActive(false);
		isLoading = false;
		if(!isPupUp){
			CarregaSessao();	
		}
	}

	void CarregaSessao(){
		if(Sessao.isAtiva){
			print ("Sessão ativa, mata sessao. Cria nova sessão.");
			Sessao.MataSessao();
		}

		// An empty slot yields no player, so the click ends any previous session without changing
		// scene.
		JogadorObj jogador = Jogador.GetJogador(idBotao);
		if(jogador != null){
			Sessao.CriaSessao(idBotao);
			Application.LoadLevel("Menu"+Sessao.ratio);
		}
	}

	public void CarregaBotao(){
		JogadorObj jogador = Jogador.GetJogador(idBotao);
		if(jogador == null){
			DefineAvatarBotao(string.Empty);
			lblBotao.text = string.Empty;
			isSlotLivre = true;
			DefineBandeiraBotao(string.Empty);
			return;
		}

		string botao_label = jogador.getNome();
		avatar = jogador.getAvatar();
		DefineAvatarBotao(avatar);
		lblBotao.text = botao_label;
		DefineBandeiraBotao(jogador.getIdioma());
		// Marks this avatar as taken in the registration screen so a new player cannot pick it.
		cadastrar.GetComponent<Cadastrar>().TrataAvatarDisponivel(avatar,true);

		isSlotLivre = false;
	}

	void DefineAvatarBotao(string avatar){
		switch(avatar){
		case "Avatar1":
			avatares[0].SetActive(true);
			break;
		case "Avatar2":
			avatares[1].SetActive(true);
			break;
		case "Avatar3":
			avatares[2].SetActive(true);
			break;
		case "Avatar4":
			avatares[3].SetActive(true);
			break;
		case "Avatar5":
			avatares[4].SetActive(true);
			break;
		case "Avatar6":
			avatares[5].SetActive(true);
			break;
		default: 
			// Only the matching object is switched on; an empty or unknown name switches all of
			// them off.
			for (int i = 0; i < avatares.Length; i++) {
				avatares [i].SetActive (false);	
			}
			break;
		}
	}

	void DefineBandeiraBotao(string bandeira){
		switch (bandeira) {
		case "pt":
			bandeiras[0].SetActive(true);
			break;
		case "en":
			bandeiras[1].SetActive(true);
			break;
		case "fr":
			bandeiras[2].SetActive(true);
			break;
		case "es":
			bandeiras[3].SetActive(true);
			break;
		case "it":
			bandeiras[4].SetActive(true);
			break;
		default: 
			for (int i = 0; i < bandeiras.Length; i++) {
				bandeiras [i].SetActive (false);	
			}
			break;
		}
	}

	public void ZeraContador(){
		begin = Time.time;
	}

	void OnMouseDrag(){
		if(!isLoading){
			StartCoroutine(LoadBotao(0.5f));
		}
		float now = Time.time;
		// Holding fires again every delay seconds, since begin moves to now each time; an empty
		// slot records its id but opens no popup.
		if(now > begin+delay){
			begin = now;
			idChamaPopUp = idBotao;
			avatarChamaPopUp = avatar;
			if(!isSlotLivre){
				ChamaTelaConfirmacao();	
			}
		}
	}
	
	void OnMouseDown(){
		ZeraContador ();
	}
	
	void ChamaTelaConfirmacao(){
		print ("ChamaPopUp: " + idChamaPopUp);
		isPupUp = true;
		popUpExcluir.SetActive (true);
	}

	IEnumerator LoadBotao(float tempo){
		isLoading = true;
		yield return new WaitForSeconds(tempo);
		// The indicator appears only if the button is still held after tempo, because OnMouseUp
		// clears isLoading.
		if(isLoading){
			loadBotao.SetActive(true);
		}
	}

	public bool getSlotLivre(){
		return isSlotLivre;
	}

	public void setSlotLivre(bool valor){
		isSlotLivre = valor;
	}
}
