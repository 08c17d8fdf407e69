/*
 * Round-trips a profile. It is written with Jogador, changed through a Sessao, saved, and then
 * read back by a new Sessao for the same slot before being removed.
 */
using System;
using Assets.Scripts;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JogadorTests {
	[Fact]
	public void PerfilSalvoPelaSessaoVoltaIgual(){
		PlayerPrefs.DeleteAll();
		string hoje = DateTime.Now.ToString("yyyyMMdd");
		// The dates are five yyyyMMdd stamps back to back, one per world, all of them today here.
		Jogador.CriarJogador(2, "Ana", "Avatar2", 0, 0, 0, "00000", "00000", "00000", new string('_', 26), new string('_', 26), hoje + hoje + hoje + hoje + hoje, "pt");
		Sessao.CriaSessao(2);
		Sessao.SetPontos(1, 13);
		Sessao.SetEstadoPlaneta(1, 1);
		Sessao.SetDificuldade(1);
		Sessao.SetData(3, new DateTime(2024, 3, 7));
		Sessao.SetXP(13);
		// Experience adds up: 13 and then 12 read back as 25.
		Sessao.SetXP(12);
		// Marks the uppercase alphabet at the index of g, which is 6, as G.
		Sessao.SetAlfaMaiusc("g");
		Sessao.SalvaJogador();
		Sessao.MataSessao();

		Sessao.CriaSessao(2);
		Assert.Equal("Ana", Sessao.nome);
		Assert.Equal("Avatar2", Sessao.avatar);
		Assert.Equal("pt", Sessao.idioma);
		Assert.Equal(25, Sessao.xp);
		Assert.Equal(new[]{0, 13, 0, 0, 0}, Sessao.pontos);
		Assert.Equal(new[]{0, 1, 0, 0, 0}, Sessao.estados);
		Assert.Equal(new[]{0, 1, 0, 0, 0}, Sessao.dificuldades);
		Assert.Equal(new DateTime(2024, 3, 7), Sessao.datas[3]);
		Assert.Equal(DateTime.Today, Sessao.datas[0]);
		Assert.Equal("______G___________________", Sessao.alfabetoMaiusculas);
		Assert.Equal(new string('_', 26), Sessao.alfabetoMinusculas);

		Jogador.RemoveJogador(2);
		Assert.Null(Jogador.GetJogador(2));
	}
}
