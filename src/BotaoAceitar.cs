using UnityEngine;
using Assets.Scripts;

/// <summary>
/// The policy screen's button: accepting lets InicialController through.
/// </summary>
public class BotaoAceitar : MonoBehaviour {
	
	void OnMouseUp(){
		PlayerPrefs.SetInt("politica", 1);
		Application.LoadLevel("Inicial" + Sessao.ratio);
	}
}
