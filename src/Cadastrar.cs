/*
 * Runs the new-player form: a scaled name field, then an avatar click that reserves the first free
 * slot and builds blank progress data. A language click then creates the player and refreshes that
 * slot's button. Clicks are found by raycasting from the GUI camera and matched by collider name.
 * The avatar step must come first, because FechaCadastro only saves once that step has set
 * isSucessoCadastro.
 */
using UnityEngine;
using System.Text;
using Assets.Scripts;

public class Cadastrar : MonoBehaviour {
	
	public GUIStyle textFieldStyle;
	public float xFild;
	public float yFild;
	public float fieldWidth;
	public float fieldHeight;
	public int maxCaracteres = 8;
	public GameObject InitialController;
	public GameObject lblNome;
	private Camera cameraGUI;
	private bool isLiberaTxtLabel;
	public GameObject[] botoesSlot;
	public GameObject[] avataresEscolha;
	public GameObject[] blockAvatares;
	private int idLivre;
	private float resolucaoHorizontal = 1920f;
	private float resolucaoVertical = 1080f;
	
	private string nome = string.Empty;
	private string nomeAux = string.Empty;
	private string avatar = string.Empty;
	private string idioma = string.Empty;
	
	private StringBuilder alfabeto_maiusculas;
	private StringBuilder alfabeto_minusculas;
	private StringBuilder datas;
	
	private bool isSucessoCadastro;
	
	void Start () {
		cameraGUI = GameObject.FindWithTag("CameraGUI").camera;	
	}
	
	void Update () {
		InputController ();
	}
	
	void OnGUI(){
		// Scales GUI laid out for 1920x1080 to the screen; on 960x540 both axes scale by 0.5, so
		// field rectangles keep their relative place.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / resolucaoHorizontal, Screen.height / resolucaoVertical, 1f));
		if(isLiberaTxtLabel){
			// Line breaks are stripped, and input is capped at maxCaracteres.
			nome = GUI.TextField(new Rect (xFild, yFild, fieldWidth, fieldHeight), nome.Replace("\n", string.Empty).Replace("\r", string.Empty), maxCaracteres, textFieldStyle);
		}
	}
	
	void InputController(){
		if(Input.GetMouseButtonDown(0)){
			RaycastHit raycastHit;
			Ray ray = cameraGUI.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out raycastHit)){
				switch(raycastHit.collider.name){
					case "lblNome": lblNome.SetActive(false); break;
					
					//Selecionando avatar do jogador
					case "Avatar1": case "Avatar2": case "Avatar3": case "Avatar4": case "Avatar5": case "Avatar6":
						
						avatar = raycastHit.collider.name;
						// Gets the 1-based id of the first free slot, or -1 when every slot is
						// taken.
						idLivre = VerificaSlotLivre();
						isSucessoCadastro = false;
				
						if(idLivre == -1){
							print ("ERRO - Maximo de cadastro possivel!!!");
							FechaCadastro();
							isSucessoCadastro = false;
							return;
						}
					
						if(!nome.Equals(string.Empty) || nome != "Nome"){
							nomeAux = nome;
						}
				
						isSucessoCadastro = true;
				
						TrataAvatarDisponivel(avatar, true);
						alfabeto_maiusculas = new StringBuilder();
						alfabeto_minusculas = new StringBuilder();
					
						// One underscore per letter of a 26-letter alphabet, for each case.
						for (int i = 0; i < 26; i++) {
							alfabeto_maiusculas.Append ("_");
							alfabeto_minusculas.Append ("_");
						}
					
						datas = new StringBuilder();
						System.DateTime dateNow = System.DateTime.Now;
					
						// Five copies of today's date, year then month then day as given by
						// Auxiliar.AjustaData.
						for (int i = 0; i < 5; i++) {
							string mes = Auxiliar.AjustaData (dateNow.Month);
							string dia = Auxiliar.AjustaData (dateNow.Day);
							string ano = dateNow.Year.ToString ();
							string data = ano + mes + dia;
							datas.Append (data);
						}
					
					
					
						// The name is already copied into nomeAux, so the field clearing done by
						// the language step does not lose it.
						ContinuaCadastro();
					
						break;
						
						//Selecionando idioma do jogador
					case "brasil": idioma = "pt"; FechaCadastro (); break;
					case "eua": idioma = "en"; FechaCadastro (); break;
					case "franca": idioma = "fr"; FechaCadastro (); break;
					case "espanha": idioma = "es"; FechaCadastro (); break;
					case "italia": idioma = "it"; FechaCadastro (); break;
				}
			}
		}
	}
	
	
	void FechaCadastro(){
		if(isSucessoCadastro){
			Jogador.CriarJogador(idLivre, nomeAux, avatar, 0, 0, 0, "00000", "00000", "00000", alfabeto_maiusculas.ToString(), alfabeto_minusculas.ToString(), datas.ToString(), idioma);
			// Slot ids are 1-based, hence idLivre-1; CarregaBotao then shows the new player on
			// that button.
			botoesSlot[idLivre-1].GetComponent<BotaoController>().setSlotLivre(false);
			botoesSlot[idLivre-1].GetComponent<BotaoController>().CarregaBotao();
		}
		
		InitialController.GetComponent<InicialController>().FechaCadastro();
	}
	
	void ContinuaCadastro(){
		InitialController.GetComponent<InicialController>().ContinuaCadastro();	
	}
	
	/// <summary>
	/// Checks the digits 1 to 6 in turn and maps the first one found to index 0 to 5, so "Avatar4"
	/// gives 3, and a name with none uses 0. isAlpha true fades the avatar to 0.2 alpha and shows
	/// its block; false restores full alpha and hides it.
	/// </summary>
	public void TrataAvatarDisponivel(string nome, bool isAlpha){
		int idAvatar = 0;
		
		if(nome.Contains("1")){
			idAvatar = 0;
		}else if(nome.Contains("2")){
			idAvatar = 1;
		}
		else if(nome.Contains("3")){
			idAvatar = 2;
		}
		else if(nome.Contains("4")){
			idAvatar = 3;
		}
		else if(nome.Contains("5")){
			idAvatar = 4;
		}
		else if(nome.Contains("6")){
			idAvatar = 5;
		}
		
		if(isAlpha){
			Color cor = avataresEscolha[idAvatar].GetComponent<SpriteRenderer>().material.color;
			cor.a = 0.2f;
			avataresEscolha[idAvatar].GetComponent<SpriteRenderer>().material.color = cor;
			blockAvatares[idAvatar].SetActive(true);
		}else{
			Color cor = avataresEscolha[idAvatar].GetComponent<SpriteRenderer>().material.color;
			cor.a = 1f;
			avataresEscolha[idAvatar].GetComponent<SpriteRenderer>().material.color = cor;
			blockAvatares[idAvatar].SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Slots are scanned in array order, so the first free one wins.
	/// </summary>
	public int VerificaSlotLivre(){
		for (int i = 0; i < botoesSlot.Length; i++) {
			if(botoesSlot[i].GetComponent<BotaoController>().getSlotLivre()){
				return botoesSlot [i].GetComponent<BotaoController> ().idBotao;
			}
		}
		
		return -1;	
	}
	
	public void ApagaTxtField(){
		nome = string.Empty;
	}
	
	public bool getIsLiberaTxtLabel(){
		return isLiberaTxtLabel;
	}
	
	public void setIsLiberaTxtLabel(bool libera){
		isLiberaTxtLabel = libera;
	}
}
