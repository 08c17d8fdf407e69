/*
 * Judges each caught letter against the panel letter, counts hits per case and per letter, and
 * ends the planet once enough letters are rescued. TrataLetra is the entry point: it destroys the
 * caught object and passes its name to VerificaLetra. VerificaLetra shows hit or miss feedback and
 * updates the progress bar, lives, saved alphabet and panel. On the last letter it runs
 * VerificaFinal, which scores the planet and leaves for the victory scene.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts;

public class Base : MonoBehaviour {
	
	public GameObject scriptPainelLetra;
	public GameObject scriptController;
	public GameObject scriptLetra;
	public int letrasDescobertas;
	public int qtdAcertos;
	public GameObject prefabAcertou;
	public GameObject prefabErrou;
	public GameObject pivot;
	GameObject acertou;
	GameObject errou;
	public bool isColidindo;
	
	/// <summary>
	/// Two rows indexed by the panel's tipoLetra, each holding one hit counter per letter of the
	/// session planet.
	/// </summary>
	int[][] letras_acertadas;
	
	void Start () {
		letras_acertadas = new int[][]{
			new int[SessaoJogo.GetLetras(SessaoJogo.idPlanetaSessao).Length],
			new int[SessaoJogo.GetLetras(SessaoJogo.idPlanetaSessao).Length]
		};
	}
	
	void Update () {   
		
	}
	
	/// <summary>
	/// isColidindo stays true while anything overlaps the trigger, and is cleared on exit or when a
	/// letter is handled.
	/// </summary>
	void OnTriggerStay (Collider other) {
		isColidindo = true;
	}
	
	void OnTriggerExit (Collider other) {
		isColidindo = false;
	}
	
	public void TrataLetra(Collider other){
		string letra = other.gameObject.GetComponentInChildren<Letra>().nome;
		isColidindo = false;
		Destroy(other.gameObject);
		VerificaLetra(letra);
	}	
	
	void VerificaLetra(string letra){
		
		var equiv = false;
		var equivalencias = new string[]{"C","K","O","S","V","W","X","Z"};
		
		// Above difficulty 1, these letters look alike in both cases, so the panel's letter in the
		// other case also counts.
		if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] > Planeta.DIFICULDADE_MEDIO){
			// Example: a caught "s" with panel "S" counts, since "S" is in the list and both
			// upper-case to "S"; "a" against "A" never does.
			for (int i = 0; i < equivalencias.Length; i++) {
				if (equivalencias[i].ToUpper().Equals(letra.ToUpper()) && letra.ToUpper().Equals(SessaoJogo.LETRA_PAINEL.ToUpper()))
					equiv = true;
			}
		}
		
		if(letra.Equals(SessaoJogo.LETRA_PAINEL) || equiv){
			// A look-alike in the other case counts as the panel's letter.
			letra = SessaoJogo.LETRA_PAINEL;
			acertou = Instantiate(prefabAcertou) as GameObject;
			acertou.transform.position = pivot.transform.position;
			acertou.SetActive(true);
			
			if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] < 2){
				// Passes the count before this hit is added, so the first hit on a letter paints
				// it at the lowest alpha.
				scriptController.GetComponent<BarraProgresso>().PintaLetra(letra, letras_acertadas[scriptPainelLetra.GetComponent<PainelLetra>().tipoLetra][SessaoJogo.GetPosLetra(SessaoJogo.idPlanetaSessao,letra)]);
			}
			
			qtdAcertos++;
			letras_acertadas[scriptPainelLetra.GetComponent<PainelLetra>().tipoLetra][SessaoJogo.GetPosLetra(SessaoJogo.idPlanetaSessao, SessaoJogo.LETRA_PAINEL)] += 1;
			
			// Three hits on one letter in one case rescue it: it is stored in the panel, saved to
			// the player's alphabet and counted once, since later hits push the counter past 3.
			if(letras_acertadas[scriptPainelLetra.GetComponent<PainelLetra>().tipoLetra][SessaoJogo.GetPosLetra(SessaoJogo.idPlanetaSessao,letra)] == 3){
				scriptPainelLetra.GetComponent<PainelLetra>().letrasResgatadas[scriptPainelLetra.GetComponent<PainelLetra>().tipoLetra][SessaoJogo.GetPosLetra(SessaoJogo.idPlanetaSessao,letra)] = letra;
				
				if(scriptPainelLetra.GetComponent<PainelLetra>().tipoLetra == Planeta.TIPO_MAIUSCULA){
					Sessao.SetAlfaMaiusc(letra);
				}else if(scriptPainelLetra.GetComponent<PainelLetra>().tipoLetra == Planeta.TIPO_MINUSCULA){
					Sessao.SetAlfaMinusc(letra);
				}
				
				letrasDescobertas++;
				
				Sessao.SalvaJogador();
				
				// letrasDescobertas counts rescues of both cases together and is compared with one
				// planet's letter count.
				if(letrasDescobertas >= SessaoJogo.GetLetras(SessaoJogo.idPlanetaSessao).Length){
					SessaoJogo.isGeraSuporte = false;
					SessaoJogo.isFim = true;
					VerificaFinal(true);
					return;
				}
			} 
			
			SessaoJogo.LAST_LETRA = SessaoJogo.LETRA_PAINEL;
			GameObject.Find("PainelLetra").GetComponent<Animator>().SetBool("GatilhoPainel", true);
			scriptPainelLetra.GetComponent<PainelLetra>().DesenhaLetra();
			
		}else{
			errou = Instantiate(prefabErrou) as GameObject;
			errou.transform.position = pivot.transform.position;
			errou.SetActive(true);
			scriptController.GetComponent<LifeController>().removeVida();
		}
		
		StartCoroutine(AnimaSmileBase(false,2.0f));
	}
	
	void VerificaFinal(bool value){
		
		// Score is 10 plus remaining lives; for example 3 lives give 13, which is enough to raise
		// this planet's difficulty.
		var qtd_pontos = 10 + scriptController.GetComponent<LifeController>().getQtdLife();
		Sessao.SetPontos(SessaoJogo.idPlanetaSessao, qtd_pontos);
		Sessao.SetXP (qtd_pontos);
		Sessao.SetEstadoPlaneta(SessaoJogo.idPlanetaSessao, (int)Enum.Estado.Resgatado);

		if(qtd_pontos >= 13){
			Sessao.SetDificuldade(SessaoJogo.idPlanetaSessao);
		}

		System.DateTime data = System.DateTime.Now;
		Sessao.SetData(SessaoJogo.idPlanetaSessao, data);

		StartCoroutine (ChamaTelaVitoria (2.0f));
	}

	IEnumerator ChamaTelaVitoria(float tempo){
		GameObject.Find ("!CameraJogo").GetComponent<Animator> ().SetBool ("isSaidaPlaneta", true);
		yield return new WaitForSeconds(tempo);
		Application.LoadLevel("Vitoria" + Sessao.ratio);
	}

	/// <summary>
	/// After the delay, sets the most recent hit and miss feedback objects to value, hiding them
	/// when called with false.
	/// </summary>
	IEnumerator AnimaSmileBase(bool value, float tempo){
		yield return new WaitForSeconds(tempo);
		
		if(acertou != null){
			acertou.SetActive(value);
		}
		
		if(errou != null){
			errou.SetActive(value);
		}
	}
	
}
