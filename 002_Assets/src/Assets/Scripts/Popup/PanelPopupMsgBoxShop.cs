/*
 * Drives a shop message box that either asks the player to confirm a purchase or reports one as
 * complete. SetData stores the buy id, chooses which preview to show from ItemType and which
 * buttons to show from BtnType. The buy button then passes that id to eventResultOk and closes the
 * popup, while both close buttons only close it. Costume previews arrive asynchronously: LoadImage
 * builds a new material around the main texture, and LoadImageAlpha later adds the alpha texture
 * to that same material, so the main callback has to land first.
 */
using UnityEngine;
using System;

public class PanelPopupMsgBoxShop : UIPopupPanel
{
	public UIObjectMoney moneyCost;
	public GameObject objeEquipPreview;
	public UILabel labelHead;
	public UILabel labelText;
	public UITexture texturePreviewImage;
	public UITexture textureItemImage;
	public UISprite SpriteGrade;
	public GameObject objAgrrentStroe;

	public GameObject btnBuy;
	public GameObject btnCloseOk;
	public GameObject btnClose;
	public GameObject btnRule;

	/// <summary>
	/// Raised with m_buyId when the buy button is pressed, just before the popup closes.
	/// </summary>
	public Action<int> eventResultOk;
	
	public enum BtnType
	{
		Ok,
		ReBuy,
		Success,
	}
	public enum ItemType
	{
		Costume,
		Equipment,
		Store,
		Cash,
	}

	/// <summary>
	/// Set only by the detailed SetData; if just the text overload was used, Ok reports 0.
	/// </summary>
	private int		m_buyId = 0;
	public AudioClip clipBuyComplete;

	/// <summary>
	/// Every button is optional here, and all four share one click handler that tells them apart by
	/// reference.
	/// </summary>
	void Awake()
	{
		if( btnBuy != null )
			UIEventListener.Get( btnBuy ).onClick = OnClickFunction;
		if( btnCloseOk != null )
			UIEventListener.Get( btnCloseOk ).onClick = OnClickFunction;
		if( btnClose != null )
			UIEventListener.Get( btnClose ).onClick = OnClickFunction;
		if( btnRule != null )
			UIEventListener.Get( btnRule ).onClick = OnClickFunction;
	}

	/// <summary>
	/// Replaces only the body text; the preview, cost and buttons keep whatever the last full
	/// SetData left.
	/// </summary>
	public void SetData( string text )
	{
		labelText.text = text;
	}

	private void LoadImage( UnityEngine.Object _obj )
	{
		Texture _texture = (Texture)_obj;

		texturePreviewImage.gameObject.SetActive( true );
		// Each load creates a new material, and LoadImageAlpha reaches it through
		// texturePreviewImage.material.
		Material _material = new Material( Shader.Find( "ETC+Alpha/Unlit/Transparent Colored (R) 1" ) );
		_material.SetTexture( "_MainTex", _texture );
		texturePreviewImage.material = _material;

		//-- CharacterId 와 텍스쳐 이름 바인드
		int? _CharacterId = MonoSingleton<XtsDataManager>.Instance.GetCharacterId( _texture.name );
		// When the texture name maps to a character, that character's art data gives the widget's
		// position and size; otherwise the widget keeps its previous layout.
		if( _CharacterId != null )
		{
			int _posx, _posy, _tw, _th;
			MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData( _CharacterId.Value, out _posx, out _posy, out _tw, out _th );

			texturePreviewImage.transform.localPosition = new Vector3( (float)_posx, (float)_posy, 0f );
			texturePreviewImage.width = _tw;
			texturePreviewImage.height = _th;
		}
	}

	private void LoadImageAlpha( UnityEngine.Object _obj )
	{
		Texture _texture = (Texture)_obj;
		texturePreviewImage.material.SetTexture( "_AlphaTex", _texture );
	}
	
	public void SetData( int buyId, string head, string text, string imageAsset, int cost, CommonDefine.MoneyType moneytype, BtnType btnType = BtnType.Ok, ItemType itemType = ItemType.Store )
	{
		m_buyId = buyId;

		moneyCost.SetData( moneytype, cost );
		switch ( itemType )
		{
		case ItemType.Costume: 
			objAgrrentStroe.SetActive( false );
			SpriteGrade.gameObject.SetActive( false );
			objeEquipPreview.SetActive( false );
			texturePreviewImage.gameObject.SetActive( false );

			// Pending callbacks from an earlier costume request are cancelled first, so a late
			// texture cannot replace this one.
			MonoSingleton<ResourceManager>.Instance.CancelReserve( LoadImage );
			MonoSingleton<ResourceManager>.Instance.CancelReserve( LoadImageAlpha );

			MonoSingleton<ResourceManager>.Instance.GetGameCharacter( imageAsset, LoadImage, LoadImageAlpha );
			break;
		case ItemType.Equipment: 
			BaseCommon.BaseEquip_List _equip;
			// EquipGrade indexes the icon name table directly; if the lookup fails, the grade
			// sprite keeps its previous active state and name.
			if( MonoSingleton<XtsDataManager>.Instance.TryGetItem( m_buyId, out _equip ) )
			{
				SpriteGrade.gameObject.SetActive( true );
				SpriteGrade.spriteName = CommonDefine.EQUIP_GRADE_ICON_NAMES[ _equip.EquipGrade ];
				SpriteGrade.MakePixelPerfect();
			}

			objeEquipPreview.SetActive( true );
			objAgrrentStroe.SetActive( false );
			texturePreviewImage.gameObject.SetActive( false );
			textureItemImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetItemIconDirect( imageAsset );
			break;

		case ItemType.Store: 
			SpriteGrade.gameObject.SetActive( false );
			objAgrrentStroe.SetActive( false );
			objeEquipPreview.SetActive( false );
			texturePreviewImage.gameObject.SetActive( false );
			texturePreviewImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetStore( imageAsset );
			break;

		case ItemType.Cash:
			// Cash is the only type that shows objAgrrentStroe.
			objAgrrentStroe.SetActive( true );
			SpriteGrade.gameObject.SetActive( false );
			objeEquipPreview.SetActive( false );
			texturePreviewImage.gameObject.SetActive( false );
			texturePreviewImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetStore( imageAsset );
			break;
		}

		labelHead.text = head;
		labelText.text = text;
		switch ( btnType )
		{
		// Ok and ReBuy give the same layout: cost and buy button shown, btnCloseOk hidden.
		case BtnType.Ok: 
			moneyCost.gameObject.SetActive( true );
			btnBuy.SetActive( true );
			btnClose.SetActive( true );
			btnCloseOk.SetActive( false );
			break;
		case BtnType.ReBuy: 
			moneyCost.gameObject.SetActive( true );
			btnBuy.SetActive( true );
			btnClose.SetActive( true );
			btnCloseOk.SetActive( false );
			break;
		// The completion state plays the purchase sound, hides the cost and buy button, and leaves
		// both close buttons visible.
		case BtnType.Success:
			MonoSingleton<AudioManager>.Instance.PlayAudioClip( clipBuyComplete );
			moneyCost.gameObject.SetActive( false );
			btnBuy.SetActive( false );
			btnClose.SetActive( true );
			btnCloseOk.SetActive( true );
			break;
		}

	}

	private void Ok()
	{
		// The callback runs before Out, while the popup is still open.
		Utility.SafeInvoke( eventResultOk, m_buyId );

		Out();
	}

	void OnClickFunction( GameObject go )
	{
		// btnBuy confirms, btnClose and btnCloseOk only close, and btnRule opens an external page
		// while leaving the popup open.
		if( btnBuy == go ) Ok();
		else if( go == btnClose || go == btnCloseOk ) Out();
		else if( go == btnRule )
		{
			Application.OpenURL( "http://studio.example/High5/subscription_withdrawal.html" );
		}
	}
}
