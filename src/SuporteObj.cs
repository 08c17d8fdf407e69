/*
 * Plain holder that pairs a spawned support GameObject with its lane, plus speed and letter
 * fields, through get and set pairs. CriaSuportes uses only the object and lane accessors.
 */
using UnityEngine;

public class SuporteObj
{

    private GameObject gameObject;
    private float velocidade;
    private int linha;
    private string letra;

    public GameObject getGameObject()
    {
        return this.gameObject;
    }

    public void setGameObject(GameObject gameObject)
    {
        this.gameObject = gameObject;
    }

    public float getVelocidade()
    {
        return this.velocidade;
    }

    public void setVelocidade(float velocidade)
    {
        this.velocidade = velocidade;
    }

    public int getLinha()
    {
        return this.linha;
    }

    public void setLinha(int linha)
    {
        this.linha = linha;
    }

    public string getLetra()
    {
        return this.letra;
    }

    public void setLetra(string letra)
    {
        this.letra = letra;
    }

}
