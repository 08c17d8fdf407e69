/*
 * Sets the avatar picture on a life icon. defineAvatarBotao maps the names Avatar1 through Avatar6
 * to sprites av1 through av6. Any other name leaves the sprite as it was and deactivates every
 * object in avatares.
 */
using UnityEngine;
using Assets.Scripts;

public class Vida : MonoBehaviour {
	
	public GameObject[] avatares;
	public Sprite av1;
	public Sprite av2;
	public Sprite av3;
	public Sprite av4;
	public Sprite av5;
	public Sprite av6;
	public GameObject foto_avatar;
	
	private SpriteRenderer spriteFoto;

    public void defineAvatarBotao(string avatar)
    {
		// Looks the renderer up on every call, so foto_avatar needs a SpriteRenderer even when the
		// name is unknown.
		spriteFoto = foto_avatar.GetComponent<SpriteRenderer>();
        switch (avatar)
        {
			case "Avatar1":
				spriteFoto.sprite = av1;
				break;
			case "Avatar2":
				spriteFoto.sprite = av2;
				break;
			case "Avatar3":
				spriteFoto.sprite = av3;
				break;
			case "Avatar4":
				spriteFoto.sprite = av4;
				break;
			case "Avatar5":
				spriteFoto.sprite = av5;
				break;
			case "Avatar6":
				spriteFoto.sprite = av6;
				break;
			default:
				for(int i = 0 ; i < avatares.Length ; i++){
					avatares[i].SetActive(false);
				}
				break;
        }
    }

    private void Stop()
    {
        foto_avatar.SetActive(false);
    }
}
