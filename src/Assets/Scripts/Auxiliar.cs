using System;
using UnityEngine;

namespace Assets.Scripts{
	public class Auxiliar{
		public static readonly String[] ALFABETO = new String[]{
			"A","B","C","D","E","F","G","H","I","J","K","L","M",
			"N","O","P","Q","R","S","T","U","V","W","X","Y","Z"
		};
		
		/// <summary>
		/// The letter's index in ALFABETO, in either case.
		/// </summary>
		public static int PosLetra(String letra){
			return Array.IndexOf(ALFABETO, letra.ToUpper());
		}
		
		public static bool hasUpperCase(String texto){
			return !texto.Equals(texto.ToLower());
		}
		
		/// <summary>
		/// Two digits, so 3 gives "03".
		/// </summary>
		public static String AjustaData(int valor){
			return valor.ToString("00");
		}
		
		/// <summary>
		/// The first descendant of obj with that name, or null.
		/// </summary>
		public static GameObject GetChildName(GameObject obj, String nome){
			for(int i = 0; i < obj.transform.childCount; i++){
				GameObject filho = obj.transform.GetChild(i).gameObject;
				if(filho.name.Equals(nome)){
					return filho;
				}
				filho = GetChildName(filho, nome);
				if(filho != null){
					return filho;
				}
			}
			return null;
		}
	}
}
