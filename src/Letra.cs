/*
 * Drives one draggable letter sprite. On each physics step it maps the pointer to world space at
 * depth 20. The letter sits on its background while idle, follows the pointer while dragged, and
 * eases back after a drop that misses. Releasing over the base hands the collider to
 * Base.TrataLetra; otherwise the letter drifts back for one second. On start, atualizaLetra picks
 * the letter: in help mode it copies the panel letter, otherwise it takes a random letter from the
 * current planet with its case set by difficulty.
 */
using System;
using System.Collections;
using UnityEngine;
using Assets.Scripts;

public class Letra : MonoBehaviour {
	public GameObject fundoLetra;
	public Sprite[] spLetrasMaiusculas;
	public Sprite[] spLetrasMinusculas;
	
	public string nome;
	public int tipo; //0 - maiuscula | 1 - minuscula
	
	private Vector3 pos;
	private Camera cameraJogo;
	private Vector2 fingerPos = new Vector2(0,0);
	
   	public bool isDragging = false;
	public bool isClicado = false;
	public bool isVoltando = false;
	
	public GameObject baseCollider;
	
	private void Start(){
		cameraJogo = GameObject.Find("!CameraJogo").camera;
		baseCollider = GameObject.Find("BaseCollider");
		atualizaLetra();
	}
	
	private void Update(){
		
	}
	
	private void FixedUpdate(){
		fingerPos = Input.mousePosition;
		pos = cameraJogo.ScreenToWorldPoint(new Vector3(fingerPos.x, fingerPos.y, 20.0f));
		
		if(!isClicado && !isVoltando){
			// While idle the letter snaps to fundoLetra on every step, so a moving background
			// carries it along.
			this.gameObject.transform.position = fundoLetra.transform.position;
		}
		
		if(isDragging){
			transform.position = pos;
		}
		
		if(isVoltando){
			// Covers 0.15% of the remaining gap per fixed step, so the return is slow. Once
			// RetornaLetra clears isVoltando, the idle branch snaps it home.
			transform.position = Vector3.Lerp(this.gameObject.transform.position, fundoLetra.transform.position, 0.0015f);
		}
	}
	
	private void OnMouseDown(){
		isClicado = true;
		isDragging = true;
		// Resets Base.isColidindo at press. OnMouseUp reads that flag to choose between a drop and
		// a return.
		baseCollider.GetComponent<Base>().isColidindo = false;
	}
	
	private void OnMouseUp(){
		if(baseCollider.GetComponent<Base>().isColidindo){
			SoltaLetra();
			baseCollider.GetComponent<Base>().TrataLetra(this.gameObject.collider);
		}else{
			isClicado = false;
			isDragging = false;
			isVoltando = true;
			StartCoroutine(RetornaLetra(1));
		}
	}
	
	public void SoltaLetra(){
		isClicado = false;
		isDragging = false;
	}
	
	public void atualizaLetra(){
		int posLetra = UnityEngine.Random.Range(0, SessaoJogo.GetLetras(SessaoJogo.idPlanetaSessao).Length);
		// The flag is consumed here, so each help request makes one letter copy LETRA_PAINEL. The
		// sprite's case follows the panel letter, and tipo keeps its earlier value on this path.
		if(SessaoJogo.isAjuda){
			
			nome = SessaoJogo.LETRA_PAINEL;
			if(Auxiliar.hasUpperCase(nome)){
				this.gameObject.GetComponent<SpriteRenderer>().sprite = spLetrasMaiusculas[RecuperaIdLetra(nome)];
			}else{
				this.gameObject.GetComponent<SpriteRenderer>().sprite = spLetrasMinusculas[RecuperaIdLetra(nome)];
			}
			SessaoJogo.isAjuda = false;
			return;
		}
		CriaLetra(posLetra);
	}
	
	private void CriaLetra(int idLetra){
		string selectLetra = SessaoJogo.GetLetras(SessaoJogo.idPlanetaSessao)[idLetra];
		// Easy difficulty uses uppercase and medium uses lowercase. Harder levels pick one of the
		// two with Range(0,2), which returns 0 or 1.
		if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] == Planeta.DIFICULDADE_FACIL){
			this.gameObject.GetComponent<SpriteRenderer>().sprite = spLetrasMaiusculas[RecuperaIdLetra(selectLetra)];
			tipo = Planeta.TIPO_MAIUSCULA;
		}else if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] == Planeta.DIFICULDADE_MEDIO){
			this.gameObject.GetComponent<SpriteRenderer>().sprite = spLetrasMinusculas[RecuperaIdLetra(selectLetra)];
			tipo = Planeta.TIPO_MINUSCULA;
		}else if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] > Planeta.DIFICULDADE_MEDIO){
			int randonize = UnityEngine.Random.Range(0,2);
			if(randonize == 0){
				this.gameObject.GetComponent<SpriteRenderer>().sprite = spLetrasMaiusculas[RecuperaIdLetra(selectLetra)];
				tipo = Planeta.TIPO_MAIUSCULA;
			}else{
				this.gameObject.GetComponent<SpriteRenderer>().sprite = spLetrasMinusculas[RecuperaIdLetra(selectLetra)];
				tipo = Planeta.TIPO_MINUSCULA;
			}
		}
		// nome follows tipo's case, so it matches the chosen sprite set.
		if(tipo == Planeta.TIPO_MAIUSCULA)
			nome = selectLetra.ToUpper();
		else
			nome = selectLetra.ToLower();
	}
	
	/// <summary>
	/// Finds the sprite index by matching the letter in Auxiliar.ALFABETO without regard to case.
	/// It returns 0 when the letter is not found, which selects the first sprite.
	/// </summary>
	private int RecuperaIdLetra(string letra){
		for(int i = 0 ; i < Auxiliar.ALFABETO.Length ; i++){
			if(letra.ToUpper().Equals(Auxiliar.ALFABETO[i].ToUpper())){
				return i;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// After the delay the letter stops easing, and the idle branch of FixedUpdate then pulls it
	/// onto its background.
	/// </summary>
	private IEnumerator RetornaLetra(float tempo){
		yield return new WaitForSeconds(tempo);
		isVoltando = false;
	}
	
	public string getNomeLetra(){
		return this.nome;
	}
}
