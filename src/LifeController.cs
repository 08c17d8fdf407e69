/*
 * Tracks the player's three lives and their icons. removeVida plays the loss animation on the
 * first active icon, lowers lifeSize and hides that icon a second later. Reaching zero only sets
 * ultimaVida; the next removeVida call ends the game. The end clears the planet's points, sets its
 * state to 2 and loads the Vitoria scene after the camera exit animation.
 */
using System.Collections;
using Assets.Scripts;
using UnityEngine;

public class LifeController : MonoBehaviour
{
    public GameObject[] life;
    private bool ultimaVida;
    private GameObject perdeuVida;
    private int lifeSize = 3;

    private void Start()
    {
        atualizaAvatarVidas();
    }

    private void Update()
    {
    }

    private void atualizaAvatarVidas()
    {
        // The count is fixed at 3, so life needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            life[i].transform.FindChild("PerdeVida").GetComponent<Vida>().defineAvatarBotao(Sessao.avatar);
        }
    }

    public void removeVida()
    {
        // Runs before the decrement, so game over happens on the call after lives reach zero. With
        // 3 lives, the third call sets ultimaVida and the fourth ends the game.
        verificaVidasRestantes();
        for (int i = 0; i < life.Length; i++)
        {
            if (life[i].activeInHierarchy)
            {
                life[i].transform.FindChild("PerdeVida").GetComponent<Animator>().SetBool("Gatilho", true);
                lifeSize--;
                perdeuVida = life[i];
                break;
            }
        }

        if (lifeSize <= 0)
        {
            ultimaVida = true;
        }
        else
        {
            // The icon of the last life is not hidden, because the coroutine runs only while lives
            // remain.
            StartCoroutine(Wait());
        }
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        perdeuVida.SetActive(false);
    }

    private void verificaVidasRestantes()
    {
        if (ultimaVida)
        {
            print("GAME OVER!!!");
            SessaoJogo.isGeraSuporte = false;
            SessaoJogo.isFim = true;
            Sessao.SetPontos(SessaoJogo.idPlanetaSessao, Planeta.GET_NENHUM_PONTO);
            Sessao.SetEstadoPlaneta(SessaoJogo.idPlanetaSessao, 2);
            StartCoroutine(ChamaTelaVitoria(2));
        }
    }

    private IEnumerator ChamaTelaVitoria(float tempo)
    {
        GameObject.Find("!CameraJogo").GetComponent<Animator>().SetBool("isSaidaPlaneta", true);
        yield return new WaitForSeconds(tempo);
        Application.LoadLevel("Vitoria" + Sessao.ratio);
    }

    public int getQtdLife()
    {
        return lifeSize;
    }

    public void setLifeSize(int valor)
    {
        // Checks only the current value, so lifeSize 2 with valor 2 gives 4.
        if(lifeSize < 3){
			lifeSize += valor;
		}else{
			print("Ja esta com valor máximo de vidas!!!");
		}
    }
}
