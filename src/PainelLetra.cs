/*
 * Chooses and announces the target letter on the panel. DesenhaLetra draws a random letter from
 * the current planet and sets its case by difficulty. It calls itself again when, at hard
 * difficulty, the letter or case repeats too often. It also redraws when the letter is already
 * rescued, or when it equals LAST_LETRA while other slots are still empty. After 0.4 seconds, Wait
 * shows the letter, plays its sound in the session language, publishes it as LETRA_PAINEL and
 * restarts the help timer. Update sets the shared isAjuda flag when the timer runs out, and Letra
 * reads that flag to copy the panel letter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts;


public class PainelLetra : MonoBehaviour {
	/// <summary>
	/// Two rows, uppercase then lowercase, each with six slots indexed by the letter's position in
	/// the planet row. A slot that equals the letter marks it as rescued.
	/// </summary>
	public string[][] letrasResgatadas;
	public int tipoLetra;
	
	public AudioClip[] SonsLetras_pt, SonsLetras_en, SonsLetras_fr, SonsLetras_es, SonsLetras_it;
    /// <summary>
    /// History of recent letters and case types for the hard-mode repeat check, where "_" marks an
    /// empty slot.
    /// </summary>
    private string[] letraRepetidas;
    private string[] tiposRepetidos;
    private float tempoAux;
    public float lancamentoAjuda = 30.0f;
    /// <summary>
    /// Counts replacements made by both history checks. Reaching 2 clears the history it was
    /// checked after.
    /// </summary>
    private int contAux;
	
	private void Start(){
		letraRepetidas = new string[]{"_","_","_"};
		tiposRepetidos = new string[]{"_","_"};
		letrasResgatadas = new string[][]{
			//maiusculas
			new string[]{string.Empty, string.Empty,string.Empty,string.Empty,string.Empty,string.Empty},
			//minusculas
			new string[]{string.Empty, string.Empty,string.Empty,string.Empty,string.Empty,string.Empty}
		};
		DesenhaLetra();

        if (Sessao.dificuldades[SessaoJogo.idPlanetaSessao] > Planeta.DIFICULDADE_MEDIO)
        {
            // Hard difficulty cuts the help delay from 30 seconds to 5.
            lancamentoAjuda = 5f;
        }
	}
	
	public void DesenhaLetra(){
		tipoLetra = 0;
		string letra = SessaoJogo.GetLetras(SessaoJogo.idPlanetaSessao)[GetRandomValue()];

        if(letra==string.Empty){
			DesenhaLetra();
			return;
		}
		if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] == Planeta.DIFICULDADE_FACIL){
			tipoLetra = Planeta.TIPO_MAIUSCULA;
		}else if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] == Planeta.DIFICULDADE_MEDIO){
			tipoLetra = Planeta.TIPO_MINUSCULA;
		}else if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] > Planeta.DIFICULDADE_MEDIO){
			tipoLetra = UnityEngine.Random.Range(Planeta.TIPO_MAIUSCULA,2);
		}
		// Draws the case a second time with the same 0-or-1 range, and this second result is the
		// one used.
		if(Sessao.dificuldades[SessaoJogo.idPlanetaSessao] > Planeta.DIFICULDADE_MEDIO){
			tipoLetra = UnityEngine.Random.Range(0,2);
		}
		
		if(tipoLetra == Planeta.TIPO_MAIUSCULA){
			letra = letra.ToUpper();
		}else{
			letra = letra.ToLower();
		}

        //Verifica se repete neste jogo
        if (Sessao.dificuldades[SessaoJogo.idPlanetaSessao] > Planeta.DIFICULDADE_MEDIO)
        {
            int aux = 0;
            // The first pass writes the letter into the first free slot. aux counts the slots that
            // were already filled before it.
            for (int i = 0; i < letraRepetidas.Length; i++)
            {
                if (letraRepetidas[i].Equals("_"))
                {
                    letraRepetidas[i] = letra;
                    break;
                }
                else
                {
                    aux++;
                }
            }

            if (aux > 0)
            {
                aux = 0;
                // Counts copies of the letter, and a second copy forces a redraw. For example,
                // with history B,_,_ and a new B, the first pass writes B at index 1 with aux 1,
                // and this pass finds two Bs and redraws, leaving B,B,_ in place.
                for (int i = 0; i < letraRepetidas.Length; i++)
                {
                    if (letraRepetidas[i].Equals(letra))
                    {
                        aux++;
                    }
                    if (aux > 1)
                    {
                        DesenhaLetra();
                        return;
                    }
                }

                // Reached only when the history was full and the letter is absent. The letter then
                // replaces the first slot and counts toward contAux.
                if (aux == 0)
                {
                    for (int i = 0; i < letraRepetidas.Length; i++)
                    {
                        if (!letraRepetidas[i].Equals(letra))
                        {
                            letraRepetidas[i] = letra;
							contAux++;
							break;
                        }
                    }
                }
            }

            if (contAux >= 2)
            {
                contAux = 0;
                for (int i = 0; i < letraRepetidas.Length; i++)
                {
                    letraRepetidas[i] = "_";
                }
            }

            //Verifica se repete tipo
            aux = 0;
            // Applies the same scheme to the case, stored as the strings "0" or "1" in two slots.
            for (int i = 0; i < tiposRepetidos.Length; i++)
            {
                if (tiposRepetidos[i].Equals("_"))
                {
                    tiposRepetidos[i] = "" + tipoLetra;
                    break;
                }
                else
                {
                    aux++;
                }
            }

            if (aux > 0)
            {
                aux = 0;
                for (int i = 0; i < tiposRepetidos.Length; i++)
                {
                    if (tiposRepetidos[i].Equals("" + tipoLetra))
                    {
                        aux++;
                    }
                    if (aux > 1)
                    {
                        DesenhaLetra();
                        return;
                    }
                }

                if (aux == 0)
                {
                    for (int i = 0; i < tiposRepetidos.Length; i++)
                    {
                        if (!tiposRepetidos[i].Equals("" + tipoLetra))
                        {
                            tiposRepetidos[i] = "" + tipoLetra;
							contAux++;
							break;
                        }
                    }
                }
            }

            if (contAux >= 2)
            {
                contAux = 0;
                for (int i = 0; i < tiposRepetidos.Length; i++)
                {
                    tiposRepetidos[i] = "_";
                }
            }
        }
		
		// Redraws when this letter in this case is already rescued. GetPosLetra maps the letter to
		// its slot in the row.
		if(letrasResgatadas[tipoLetra][SessaoJogo.GetPosLetra(SessaoJogo.idPlanetaSessao,letra)].Equals(letra)){
			DesenhaLetra();
			return;
		}
		
		int verificaUltima = 0;
		// Only the world's letters are counted; a five-letter world leaves the row's last slot empty.
		for(int i = 0 ; i < SessaoJogo.GetLetras(SessaoJogo.idPlanetaSessao).Length ; i++){
			if(letrasResgatadas[tipoLetra][i].Equals(string.Empty)){
				verificaUltima++;
			}
		}
		// Holds LAST_LETRA back until it is the only empty slot left. For example, with two empty
		// slots, drawing LAST_LETRA forces a redraw.
		if(letra.Equals(SessaoJogo.LAST_LETRA) && verificaUltima > 1){
			DesenhaLetra();
			return;
		}
		
		StartCoroutine(Wait(letra));
	}
	
	private IEnumerator Wait(string letra){
		yield return new WaitForSeconds(0.4f);
		// The panel text, rather than the argument, becomes LETRA_PAINEL, so a helped Letra copies
		// exactly what is shown.
		GetComponent<TextMesh>().text = letra;
        TocaLetra(letra);
        SessaoJogo.LETRA_PAINEL = GetComponent<TextMesh>().text;
		GameObject.Find("PainelLetra").GetComponent<Animator>().SetBool("GatilhoPainel",false);
		// Restarts the help countdown and clears any pending help.
		tempoAux = Time.time;
		SessaoJogo.isAjuda = false;
	} 
	
	private void TocaLetra(string letra){
        print("TocaLetra() > audio: " + Sessao.idioma);
        // Picks the clip array by Sessao.idioma and indexes it with Auxiliar.PosLetra. Any other
        // language code plays nothing.
        switch (Sessao.idioma)
        {
            case "pt":
                audio.PlayOneShot(SonsLetras_pt[Auxiliar.PosLetra(letra)]);
                break;
            case "en":
                audio.PlayOneShot(SonsLetras_en[Auxiliar.PosLetra(letra)]);
                break;
            case "fr":
                audio.PlayOneShot(SonsLetras_fr[Auxiliar.PosLetra(letra)]);
                break;
            case "es":
                audio.PlayOneShot(SonsLetras_es[Auxiliar.PosLetra(letra)]);
                break;
            case "it":
                audio.PlayOneShot(SonsLetras_it[Auxiliar.PosLetra(letra)]);
                break;
        }
	}
	
	private int GetRandomValue(){
		return UnityEngine.Random.Range(0,SessaoJogo.GetLetras(SessaoJogo.idPlanetaSessao).Length);
	}
	
	private void Update(){
		// Raises help once lancamentoAjuda seconds pass with no new letter; Wait sets tempoAux to
		// the current time, which starts a new interval.
		float distance = Time.time - lancamentoAjuda;
        if (distance > tempoAux)
        {
            tempoAux = Time.time;
			SessaoJogo.isAjuda = true;
        }
	}
}
