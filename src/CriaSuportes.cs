/*
 * Spawns support objects on several lanes and scrolls them left. Start allocates a fixed array of
 * slots and schedules one spawn. Each FixedUpdate first checks the session flags and returns if
 * the game has ended, is paused or has spawning switched off. Otherwise it schedules a new spawn
 * once lancamento seconds have passed since the last one while the count is under the limit, and
 * then moves every tracked support. Each spawn waits a random delay, copies the scene template
 * scaled for its lane, puts the copy at the lane's pivot and stores it in the first free slot,
 * which qtdSuportes counts.
 */
using System;
using System.Collections;
using UnityEngine;
using Assets.Scripts;

public class CriaSuportes : MonoBehaviour
{
	public int LIMITE_SUPORTES = 20;
	public GameObject[] pivots;
	public float TEMPO_MIN_GERA_SUPORTE = 0.5f;
	public float TEMPO_MAX_GERA_SUPORTE = 1f;
	private float tempoAux;
	private int qtdSuportes;
	
	/// <summary>
	/// Fixed-size slots, where null means free. MovSuporte frees a slot when it destroys that
	/// slot's object.
	/// </summary>
	private SuporteObj[] suportes;
	
	private int lastLinha = 1;
	public float velocidadeLinha0 = 0.053f;
	public float velocidadeLinha1 = 0.07f;
	public float velocidadeLinha2 = 0.093f;
	
	public float lancamento = 2.2f;
	
	public GameObject suporteFromCena;
	public GameObject[] fundoSuporte;
	
	private void Start(){
        suportes = new SuporteObj[LIMITE_SUPORTES];
		CriaPrefab();
	}
	
	private void FixedUpdate(){
		if(SessaoJogo.isFim || !SessaoJogo.isGeraSuporte || SessaoJogo.isOnPause){
			return;
		}
		
		// The check passes when more than lancamento seconds have passed since tempoAux. For
		// example, with lancamento 2.2 and tempoAux 10, a spawn is scheduled once Time.time passes
		// 12.2.
		float distance = Time.time - lancamento;
		if(distance > tempoAux){
			if(GetQtdSuportes() < LIMITE_SUPORTES){
				tempoAux = Time.time;
				CriaPrefab();
			}
		}
		
		MovSuporte();
	}
	
	private void Update(){
		
	}
	
	public void CriaPrefab(){
		float tempo = UnityEngine.Random.Range(TEMPO_MIN_GERA_SUPORTE,TEMPO_MAX_GERA_SUPORTE);
		StartCoroutine(CriaSuporte(tempo, GetLinha()));
	}
	
	/// <summary>
	/// Needs at least two pivots, because the draw repeats until it differs from the previous lane.
	/// </summary>
	public int GetLinha(){
        // Starts equal to lastLinha so the loop always draws at least once.
        int linha = lastLinha;
        while (linha == lastLinha)
        {
            linha = UnityEngine.Random.Range(0, pivots.Length);
        }
        lastLinha = linha;
        return linha;
	}
	
	private IEnumerator CriaSuporte(float tempo, int linha){
		// The random delay from CriaPrefab runs here, so the count goes up only after the wait.
		// Several spawns can be pending at once.
		yield return new WaitForSeconds(tempo);
		GameObject pivotLinha = pivots[linha];
		GameObject suporte = Instantiate(GetPrefab(linha)) as GameObject;
		suporte.transform.position = pivotLinha.transform.position;
		
        SuporteObj objSuporte = new SuporteObj();
		objSuporte.setGameObject(suporte);
		objSuporte.setLinha(linha);
		
		// If every slot is taken, the new instance stays in the scene but is neither tracked nor
		// counted.
		for(int i = 0 ; i < suportes.Length ; i++){
			if(suportes[i] == null){
				suportes[i] = objSuporte;
				SetQtdSuportes(1);
				break;
			}
		}
	}
	
	/// <summary>
	/// Scales the scene template itself and returns it, so Instantiate copies that lane's scale. A
	/// lane outside 0 to 2 keeps whatever scale the previous call set.
	/// </summary>
	public GameObject GetPrefab(int linha){
		GameObject suporte = suporteFromCena;
        switch (linha)
        {
            case 0:
                suporte.transform.localScale = new Vector3(0.45f,0.45f,0.45f);
				break;
			case 1:
				suporte.transform.localScale = new Vector3(0.55f,0.55f,0.55f);
				break;
			case 2:
				suporte.transform.localScale = new Vector3(0.65f,0.65f,0.65f);
				break;
        }
        return suporte;
	}
	
	public void MovSuporte(){
		for(int i = 0 ; i < suportes.Length ; i++){
			if(suportes[i] != null){
                SuporteObj suporte = suportes[i];
				// A support moves left by its lane speed on each fixed step while x is 40 or more.
				// Once x drops below 40 it is destroyed, its slot is freed and the count goes down
				// by one.
				if(ElementoPercurso(suporte.getGameObject()) < 0){
					suporte.getGameObject().transform.Translate(new Vector3(-1 *GetVelocidade(suporte.getLinha()), 0, 0));
				}else if(ElementoPercurso(suporte.getGameObject()) > 0){
					Destroy(suporte.getGameObject());
					suportes[i] = null;
					SetQtdSuportes(-1);
				}
			}
		}
	}
	
	private float GetVelocidade(int linha){
		// Lanes outside 0 to 2 fall back to lane 1's speed.
		float velocidade = velocidadeLinha1;
        switch (linha)
        {
            case 0:
                velocidade = velocidadeLinha0;
				break;
			case 1:
				velocidade = velocidadeLinha1;
				break;
			case 2:
				velocidade = velocidadeLinha2;
				break;
        }
        return velocidade;
	}
	
	/// <summary>
	/// Returns -1 while x is at least 40 and 1 once x is below 40. It never returns 0.
	/// </summary>
	public int ElementoPercurso(GameObject obj){
		int localizacao = -1;	
		if(obj.transform.position.x < 40)
			localizacao = 1;
		return localizacao;
	}
	
	public int GetQtdSuportes(){
		return qtdSuportes;
	}
	
	/// <summary>
	/// Adds to the count instead of setting it. The callers pass 1 on spawn and -1 on destroy.
	/// </summary>
	public void SetQtdSuportes(int value){
		qtdSuportes += value;
	}
}
