/*
 * Runs a started match through clicks: accepting the policy stores 1 under "politica" and shows
 * Slot1, and clicking "politica" brings the accept button back.
 */
using UnityEngine;
using Xunit;

public class PoliticaTests {
	[Fact]
	public void PoliticaAceitaLevaAoInicioEBotaoPoliticaAReabre(){
		Partida.Inicia(false);
		Assert.True(Partida.Ativo("BotaoAceitar"));
		Partida.Comandos("click BotaoAceitar");
		Assert.Equal(1, PlayerPrefs.GetInt("politica"));
		Assert.True(Partida.Ativo("Slot1"));
		Partida.Comandos("click politica");
		Assert.True(Partida.Ativo("BotaoAceitar"));
	}
}
