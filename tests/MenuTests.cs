using Assets.Scripts;
using UnityEngine;
using Xunit;

public class MenuTests {
	static string Rostos(){
		string rostos = "";
		foreach(string mundo in new[]{"Lava", "Deserto", "Trem", "Agua", "Gelo"}){
			PlanetasController planeta = Partida.Script<PlanetasController>("Planeta" + mundo);
			rostos += System.Array.FindIndex(planeta.estados, e => e.activeSelf);
		}
		return rostos;
	}

	[Fact]
	public void EstadoDeCadaMundoVemDosPontosDoEstadoEDosDias(){
		Partida.Inicia();
		// Same day: no points gives 2, points give 1. One point after one day keeps 1, two points
		// keep 1 up to three days, and after more than three days any world is at 2.
		Partida.Perfil("01120", "00000", "00000", 0, 0, 1, 3, 4);
		Assert.Equal("21112", Rostos());
		Assert.Equal("21112", Jogador.GetJogador(1).getEstados());

		// One point after two days drops to 0; a state set in game on the same day is kept; a world
		// at 2 stays at 2.
		Partida.Perfil("10200", "01210", "00000", 2, 0, 1, 0, 0);
		Assert.Equal("01212", Rostos());
		Assert.Equal("01212", Jogador.GetJogador(1).getEstados());
	}
}
