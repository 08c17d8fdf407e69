using System;
using UnityEngine;

namespace Assets.Scripts{
	/// <summary>
	/// One profile per slot id (1-based), kept in PlayerPrefs under a key per field.
	/// </summary>
	public class Jogador{
		private static readonly String[] CAMPOS = new String[]{
			"nome", "avatar", "xp", "nivel", "estrelas", "pontos", "estados", "dificuldades",
			"alfabetoMaiusculas", "alfabetoMinusculas", "datas", "idioma"
		};
		
		/// <summary>
		/// Writes the profile, over any earlier one in that slot. Per-world strings hold one
		/// character per world and datas five yyyyMMdd dates.
		/// </summary>
		public static void CriarJogador(int id, String nome, String avatar, int xp, int nivel, int estrelas, String pontos, String estados, String dificuldades, String alfabetoMaiusculas, String alfabetoMinusculas, String datas, String idioma){
			String[] valores = new String[]{
				nome, avatar, xp.ToString(), nivel.ToString(), estrelas.ToString(), pontos, estados, dificuldades,
				alfabetoMaiusculas, alfabetoMinusculas, datas, idioma
			};
			for(int i = 0; i < CAMPOS.Length; i++){
				PlayerPrefs.SetString(GetChave(id, i), valores[i]);
			}
		}
		
		/// <summary>
		/// Null when the slot holds no profile.
		/// </summary>
		public static JogadorObj GetJogador(int id){
			if(!PlayerPrefs.HasKey(GetChave(id, 0))){
				return null;
			}
			String[] v = new String[CAMPOS.Length];
			for(int i = 0; i < CAMPOS.Length; i++){
				v[i] = PlayerPrefs.GetString(GetChave(id, i));
			}
			return new JogadorObj(v[0], v[1], int.Parse(v[2]), int.Parse(v[3]), int.Parse(v[4]), v[5], v[6], v[7], v[8], v[9], v[10], v[11]);
		}
		
		public static void RemoveJogador(int id){
			for(int i = 0; i < CAMPOS.Length; i++){
				PlayerPrefs.DeleteKey(GetChave(id, i));
			}
		}
		
		private static String GetChave(int id, int campo){
			return "jogador" + id + "_" + CAMPOS[campo];
		}
	}
}
