using System;
using Facebook.MiniJSON;
using UnityEngine;

public class VkLogoutButton : MonoBehaviour {
	public tk2dSprite unknownAvatarSprite;
	public tk2dSpriteFromTexture avatarTexture;

	public int avatarCachingHours;

	public int AvatarCachingHours {
		get { return this.avatarCachingHours; }
		set { }
	}

	public string UserpicPrefsKey { get; set; }
	public string UserpicCachingTimestampPrefsKey { get; set; }

	void Start() {
		// The user id in the key keeps each account's picture separate.
		this.UserpicPrefsKey = "VkontakteUserPicture_" + VKAndroid.Instance.Me.Id;

		Texture2D pic = new Texture2D(60, 60);
		// Saved value must be Base64 PNG or JPG bytes; LoadImage resizes the texture to the image,
		// so 60x60 is only a starting size.
		// With nothing saved, or bytes that are no image, the unknown-avatar sprite is shown instead.
		if (pic.LoadImage(Convert.FromBase64String(PlayerPrefs.GetString(this.UserpicPrefsKey)))) {
			this.avatarTexture.gameObject.SetActive(true);
			this.avatarTexture.texture = pic;
		} else {
			this.unknownAvatarSprite.gameObject.SetActive(true);
		}
	}

	public void ShowVkLogoutConfirmWindow() {
	    GUIPager.SetActivePage("VKLogoutConfirm", true, true);
	}

	void Destroy() {
	}

	void Update() {

	}
}
