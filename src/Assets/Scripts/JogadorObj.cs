/*
 * Holds one profile's twelve fields as Jogador.GetJogador read them from PlayerPrefs: xp, nivel
 * and estrelas are already ints, and the rest is still the stored text. Sessao.CriaSessao reads
 * each field once through the getters and decodes the per-world strings and dates itself.
 */
using System;

namespace Assets.Scripts{
	/// <summary>
	/// A profile as read by Jogador.GetJogador.
	/// </summary>
	public class JogadorObj{
		private String nome;
		private String avatar;
		private int xp;
		private int nivel;
		private int estrelas;
		/// <summary>
		/// pontos, estados and dificuldades are one character per world, decoded by
		/// Sessao.LeValores; datas packs eight characters per world.
		/// </summary>
		private String pontos;
		private String estados;
		private String dificuldades;
		private String alfabetoMaiusculas;
		private String alfabetoMinusculas;
		private String datas;
		private String idioma;
		
		/// <summary>
		/// Stores each argument unchanged, with no checks. GetJogador passes v[0] to v[11] by
		/// position, so the parameter order must match Jogador's CAMPOS.
		/// </summary>
		public JogadorObj(String nome, String avatar, int xp, int nivel, int estrelas, String pontos, String estados, String dificuldades, String alfabetoMaiusculas, String alfabetoMinusculas, String datas, String idioma){
			this.nome = nome;
			this.avatar = avatar;
			this.xp = xp;
			this.nivel = nivel;
			this.estrelas = estrelas;
			this.pontos = pontos;
			this.estados = estados;
			this.dificuldades = dificuldades;
			this.alfabetoMaiusculas = alfabetoMaiusculas;
			this.alfabetoMinusculas = alfabetoMinusculas;
			this.datas = datas;
			this.idioma = idioma;
		}
		
		public String getNome(){
			return this.nome;
		}
		
		public String getAvatar(){
			return this.avatar;
		}
		
		public int getXp(){
			return this.xp;
		}
		
		public int getNivel(){
			return this.nivel;
		}
		
		public int getEstrelas(){
			return this.estrelas;
		}
		
		public String getPontos(){
			return this.pontos;
		}
		
		public String getEstados(){
			return this.estados;
		}
		
		public String getDificuldades(){
			return this.dificuldades;
		}
		
		public String getAlfabetoMaiusculas(){
			return this.alfabetoMaiusculas;
		}
		
		public String getAlfabetoMinusculas(){
			return this.alfabetoMinusculas;
		}
		
		public String getDatas(){
			return this.datas;
		}
		
		public String getIdioma(){
			return this.idioma;
		}
	}
}
