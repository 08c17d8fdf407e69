/*
 * Keeps the profile being played in static fields. CriaSessao turns the per-world digit strings
 * into int arrays and the datas text into DateTime values, and the Set methods change entries by
 * world id. SalvaJogador encodes everything back the same way and overwrites the slot through
 * Jogador.CriarJogador. MataSessao only clears isAtiva and leaves the fields as they are.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Assets.Scripts{
	/// <summary>
	/// The profile being played: loaded by CriaSessao, changed in game and written back by
	/// SalvaJogador. pontos, estados, dificuldades and datas hold one entry per world.
	/// </summary>
	public static class Sessao{
		public static bool isAtiva = false;
		public static int idJogador;
		public static String nome;
		public static String avatar;
		public static int xp;
		public static int nivel;
		public static int estrelas;
		public static int[] pontos;
		public static int[] estados;
		public static int[] dificuldades;
		public static String alfabetoMaiusculas;
		public static String alfabetoMinusculas;
		public static DateTime[] datas;
		public static String idioma;
		
		private const String FORMATO_DATA = "yyyyMMdd";
		
		/// <summary>
		/// Scene names end in the screen's ratio: 1920x1080 gives "16x9".
		/// </summary>
		public static String ratio{
			get{
				// With the fixed 1920x1080, GetMDC gives 120, so the width becomes 16 and the
				// height 9.
				int mdc = GetMDC(Screen.width, Screen.height);
				return (Screen.width / mdc) + "x" + (Screen.height / mdc);
			}
		}
		
		/// <summary>
		/// The slot must hold a profile. Otherwise GetJogador gives null and the first getter call
		/// throws.
		/// </summary>
		public static void CriaSessao(int id){
			JogadorObj jogador = Jogador.GetJogador(id);
			idJogador = id;
			nome = jogador.getNome();
			avatar = jogador.getAvatar();
			xp = jogador.getXp();
			nivel = jogador.getNivel();
			estrelas = jogador.getEstrelas();
			pontos = LeValores(jogador.getPontos());
			estados = LeValores(jogador.getEstados());
			dificuldades = LeValores(jogador.getDificuldades());
			alfabetoMaiusculas = jogador.getAlfabetoMaiusculas();
			alfabetoMinusculas = jogador.getAlfabetoMinusculas();
			// A 40-character datas gives 5 dates. Integer division drops any tail shorter than 8
			// characters.
			datas = new DateTime[jogador.getDatas().Length / FORMATO_DATA.Length];
			for(int i = 0; i < datas.Length; i++){
				datas[i] = DateTime.ParseExact(jogador.getDatas().Substring(i * FORMATO_DATA.Length, FORMATO_DATA.Length), FORMATO_DATA, CultureInfo.InvariantCulture);
			}
			idioma = jogador.getIdioma();
			// Set last, so a parse that throws leaves the flag as it was.
			isAtiva = true;
		}
		
		public static void MataSessao(){
			isAtiva = false;
		}
		
		public static void SalvaJogador(){
			String textoDatas = String.Empty;
			for(int i = 0; i < datas.Length; i++){
				textoDatas += datas[i].ToString(FORMATO_DATA, CultureInfo.InvariantCulture);
			}
			Jogador.CriarJogador(idJogador, nome, avatar, xp, nivel, estrelas, GetTexto(pontos), GetTexto(estados), GetTexto(dificuldades), alfabetoMaiusculas, alfabetoMinusculas, textoDatas, idioma);
		}
		
		public static void SetPontos(int idPlaneta, int valor){
			pontos[idPlaneta] = valor;
		}
		
		public static void SetEstadoPlaneta(int idPlaneta, int estado){
			estados[idPlaneta] = estado;
		}
		
		public static void SetData(int idPlaneta, DateTime data){
			datas[idPlaneta] = data;
		}
		
		/// <summary>
		/// Raises the world's difficulty by one.
		/// </summary>
		public static void SetDificuldade(int idPlaneta){
			// There is no upper bound. GetTexto still writes '0' plus the value as one character.
			dificuldades[idPlaneta]++;
		}
		
		/// <summary>
		/// Adds to the XP.
		/// </summary>
		public static void SetXP(int valor){
			xp += valor;
		}
		
		public static void SetAlfaMaiusc(String letra){
			alfabetoMaiusculas = PoeLetra(alfabetoMaiusculas, letra.ToUpper());
		}
		
		public static void SetAlfaMinusc(String letra){
			alfabetoMinusculas = PoeLetra(alfabetoMinusculas, letra.ToLower());
		}
		
		/// <summary>
		/// Replaces the character at the letter's alphabet index. "C" keeps characters 0 and 1,
		/// puts C, and resumes at 3. A non-letter gives -1, and Substring then throws.
		/// </summary>
		private static String PoeLetra(String alfabeto, String letra){
			int pos = Auxiliar.PosLetra(letra);
			return alfabeto.Substring(0, pos) + letra + alfabeto.Substring(pos + 1);
		}
		
		/// <summary>
		/// Each world's value is one character counted from '0', so "00000" is all zero and 13
		/// is '='.
		/// </summary>
		private static int[] LeValores(String texto){
			int[] valores = new int[texto.Length];
			for(int i = 0; i < texto.Length; i++){
				valores[i] = texto[i] - '0';
			}
			return valores;
		}
		
		private static String GetTexto(int[] valores){
			String texto = String.Empty;
			for(int i = 0; i < valores.Length; i++){
				texto += (char)('0' + valores[i]);
			}
			return texto;
		}
		
		/// <summary>
		/// Euclid's algorithm: 1920,1080 gives 1080,840, then 840,240, then 240,120, then 120,0,
		/// and the result is 120.
		/// </summary>
		private static int GetMDC(int a, int b){
			return b == 0 ? a : GetMDC(b, a % b);
		}
	}
}
