using UnityEngine;
using Assets.Scripts;

/// <summary>
/// The end-of-world screen's button: the planet screen saves the world's result.
/// </summary>
public class BotaoVoltar : MonoBehaviour {
	
	void OnMouseUp(){
		Application.LoadLevel("Menu" + Sessao.ratio);
	}
}
