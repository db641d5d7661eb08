/*
 * Shows the details of one gift: title, body text, reward name with count, one reward slot chosen
 * by reward type, and a character illustration. SetData clears every slot, fills the one that
 * matches RewardType, and starts an asynchronous load of a fixed character asset. Its two
 * callbacks first build the material and then add the alpha texture. OnOut empties the texture and
 * cancels pending loads, so nothing is drawn into a closed popup.
 */
using UnityEngine;
using System;


public class PanelPopupMsgGiftInfo : UIPopupPanel 
{
	[SerializeField] private UILabel labelTitle;
	[SerializeField] private UILabel labelData;
	[SerializeField] private UILabel labelItemName;
	[SerializeField] private GameObject btnOk;

	/// <summary>
	/// Slot roles by index: 0 soul, 1 item, 2 character, 3 user reward, 4 random gacha and any
	/// other type; at least five entries are needed.
	/// </summary>
	[SerializeField] private UIObjectMailReward[] items;
	[SerializeField] private UITexture textureChar;

	public Action eventClose;

	void Awake()
	{
		UIEventListener.Get( btnOk ).onClick = OnClickFunction;
	}

	protected override void OnIn ( bool isFirstCall )
	{
		base.OnIn ( isFirstCall );
	}

	protected override void OnOut ( )
	{
		base.OnOut( );
		if( textureChar != null )
		{
			textureChar.mainTexture = null;
		}
		MonoSingleton<ResourceManager>.Instance.CancelReserve( LoadImage );
		MonoSingleton<ResourceManager>.Instance.CancelReserve( LoadImageAlpha );
	}

	public void SetData( RCommon.GiftInfo data )
	{
		for( int i = 0, _count = items.Length; i < _count; ++i  ) items[ i ].Clear();

		switch( data.RewardType )
		{
		case RCommon.eGiftRewardType.User:
			items[ 3 ].SetData( new int[] { data.RewardValue, data.RewardCount } );
			break;
		case RCommon.eGiftRewardType.Item:
			items[ 1 ].SetData( new int[] { data.RewardValue } );
			break;
		case RCommon.eGiftRewardType.Character:
			items[ 2 ].SetData( new int[] { data.RewardValue } );
			break;
		case RCommon.eGiftRewardType.CharacterSoul:
			items[ 0 ].SetData( new int[] { data.RewardValue, data.RewardCount } );
			break;
		// Random gacha and unknown types pass the type itself with the value instead of a count.
		case RCommon.eGiftRewardType.RandomGacha:
			items[ 4 ].SetData( new int[] { (int)data.RewardType , data.RewardValue } );
			break;
		default:
			items[ 4 ].SetData( new int[] { (int)data.RewardType , data.RewardValue } );
			break;
		}

		labelTitle.text = data.Subject;
		labelData.text = data.Content; 

		BaseCommon.BaseGift _base = MonoSingleton<XtsDataManager>.Instance.GetGiftInfo( (int)data.RewardType, data.RewardValue );
		// With no matching gift definition, the name line is left empty.
		if ( _base != null )
		{
			labelItemName.text = string.Format( "{0} {1}", _base.GiftText, Localization.Get( "NumberMultiply", data.RewardCount ) );
		}
		else
		{
			labelItemName.text = string.Empty;
		}
		// The illustration is requested only when the widget is assigned, and its asset does not
		// depend on the gift.
		if ( textureChar != null )
		{
			MonoSingleton<ResourceManager>.Instance.CancelReserve( LoadImage );
			MonoSingleton<ResourceManager>.Instance.CancelReserve( LoadImageAlpha );
			MonoSingleton<ResourceManager>.Instance.GetGameCharacter( "char_30010_b", LoadImage, LoadImageAlpha );
		}
	}

	private void LoadImage( UnityEngine.Object _obj )
	{
		Texture _texture = (Texture)_obj;

		textureChar.gameObject.SetActive( true );
		Material _material = new Material( Shader.Find( "ETC+Alpha/Unlit/Transparent Colored (R) 1" ) );
		_material.SetTexture( "_MainTex", _texture );
		textureChar.material = _material;

		//-- CharacterId 와 텍스쳐 이름 바인드
		int? _CharacterId = MonoSingleton<XtsDataManager>.Instance.GetCharacterId( _texture.name );
		if( _CharacterId != null )
		{
			int _posx, _posy, _tw, _th;
			MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData( _CharacterId.Value, out _posx, out _posy, out _tw, out _th );

			textureChar.transform.localPosition = new Vector3( (float)_posx, (float)_posy, 0f );
			textureChar.width = _tw;
			textureChar.height = _th;
		}
	}

	private void LoadImageAlpha( UnityEngine.Object _obj )
	{
		// Writes into the material that LoadImage created.
		Texture _texture = (Texture)_obj;
		textureChar.material.SetTexture( "_AlphaTex", _texture );
	}

	void OnClickFunction ( GameObject obj )
	{
		// Out runs before eventClose.
		if( obj == btnOk ) 
		{
			Out ();
			Utility.SafeInvoke( eventClose );
		}

	}
}
