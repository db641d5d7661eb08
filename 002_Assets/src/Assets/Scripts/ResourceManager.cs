using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// Resource 로더
/// </summary>
public class ResourceManager : MonoSingleton<ResourceManager>
{
	#region 리소스 연결을 위한 변수

	public enum AssetType
	{
		CharThumbnail = 0,
		SkillIcon,
		ItemIcon,
		Store,
		EyeCatch,
		Album,
		Stage,
		Preload_Max,
		// 필요에 따라 변경할 종류들
		Character,
		Preview,
		Song,
		Pattern,
		AlbumBG,
		StageAtlas,
	}

	public delegate void delegateObjLoading( UnityEngine.Object image );

	private const string DEFAULT_CHAR_ICON		= "IconUser";
	private const string DEFAULT_ADMIN_ICON		= "IconProject";
	private const string DEFAULT_INVATE_REWARD	= "FriendInvite";
	
	/// <summary>
	/// 기본 캐릭터 아이콘
	/// </summary>
	private Texture m_texDefaultCharIcon;
	/// <summary>
	/// 운영자 아이콘
	/// </summary>
	private Texture m_texDefaultAdminIcon;
	/// <summary>
	/// 첫 초대 보상
	/// </summary>
	private Texture m_texDefaultInvate_Reward;

	private const string THUMBNAIL_ASSET_NAME	= "CharThumbnail";
	private const string ALBUM_ASSET_NAME		= "Album";
	private const string SKILL_ASSET_NAME		= "Skill";
	private const string ITEM_ASSET_NAME		= "Equip";
	private const string STORE_ASSET_NAME		= "Shop";
	private const string STAGE_ASSET_NAME		= "Stage";

	/// <summary>
	/// 건너뛰었거나 이미 로드된 목록을 다시 읽어오지 않기 위한 처리
	/// </summary>
	private bool m_bDefaultLoaded;

	/// <summary>
	/// 현재 로딩을 시도하고 있는 에셋
	/// </summary>
	private KeyValuePair<AssetType, string> m_activatedTarget = DEFAULT_VALUE;
	private static KeyValuePair<AssetType, string> DEFAULT_VALUE = new KeyValuePair<AssetType, string>();

	/// <summary>
	/// 로딩할 에셋
	/// </summary>
	private List<KeyValuePair<AssetType, string>> m_listToLoad = new List<KeyValuePair<AssetType, string>>();
	/// <summary>
	/// 읽어오기 완료되어야하는 callback 목록
	/// </summary>
	private Dictionary<string, List<KeyValuePair<string, delegateObjLoading>>> m_dicReserve = new Dictionary<string, List<KeyValuePair<string, delegateObjLoading>>>();

	/// <summary>
	/// 로드되어 있는 에셋 캐릭터, 프리뷰, 곡 에셋 특수목적
	/// 데이터들은 프리로드, 캐릭 프리로드, 프리뷰 용도로 검색
	/// </summary>
	private Dictionary<string, AssetBundle> m_dicLoadedAsset = new Dictionary<string, AssetBundle>();

	/// <summary>
	/// 스테이지 아틀라스 에셋
	/// </summary>
	private Dictionary<string, AssetBundle> m_dicLoadedAtlasAsset = new Dictionary<string, AssetBundle>();

	
	/// <summary>
	/// 게임에서 상시 지속되는 에셋들
	/// Preload_Max 의 값과 갯수는 같아야 함
	/// </summary>
	private AssetBundle[] m_LoadedAsset = new AssetBundle[(int)AssetType.Preload_Max];

	/// <summary>
	/// 로드 되어있는 곡 에셋, 이유는 해당 에셋은 패턴과 AdLib를 같이 관리하기 때문
	/// </summary>
	private List<AssetBundle> m_ActivatedSongAsset = new List<AssetBundle>();

	#endregion

	public ResourceManager()
	{
		DontDestroyOnLoad( this );

		RemovePrevSavedProfiles();
	}

	public void Clear()
	{
		ClearData();

		m_bDefaultLoaded = false;
	}

	/// <summary>
	/// 기본 아이콘과 게임에서 상시 유지되는 에셋을 로딩
	/// </summary>
	public void LoadDefaultData()
	{
		if( m_bDefaultLoaded )
		{
			return;
		}

		m_texDefaultCharIcon	= Resources.Load<Texture>( DEFAULT_CHAR_ICON );
		m_texDefaultAdminIcon	= Resources.Load<Texture>( DEFAULT_ADMIN_ICON );
		m_texDefaultInvate_Reward = Resources.Load<Texture>( DEFAULT_INVATE_REWARD );

		LoadAsset( AssetType.CharThumbnail, THUMBNAIL_ASSET_NAME, string.Empty, null );
		LoadAsset( AssetType.ItemIcon, ITEM_ASSET_NAME, string.Empty, null );
		LoadAsset( AssetType.SkillIcon, SKILL_ASSET_NAME, string.Empty, null );
		LoadAsset( AssetType.Store, STORE_ASSET_NAME, string.Empty, null );
		LoadAsset( AssetType.Album, ALBUM_ASSET_NAME, string.Empty, null );
		LoadAsset( AssetType.Stage, STAGE_ASSET_NAME, string.Empty, null );


		// 스테이지 아틀라스 데이터 프리로드
		List<string> listAtlasName = MonoSingleton<XtsDataManager>.Instance.GetActAtlasNameList();
		for(int i=0; i<listAtlasName.Count; i++)
		{
			LoadAsset( AssetType.StageAtlas, listAtlasName[i], string.Empty, null );
		}

		m_bDefaultLoaded = true;
	}

	/// <summary>
	/// 기본 이미지 본체 리턴, 에셋팩보다 먼저 로드 된 상태로 존재함.
	/// </summary>
	/// <returns></returns>
	public Texture GetDefaultCharacterThumbnail()
	{
		return m_texDefaultCharIcon;
	}
    
	public Texture GetDefaultAdminIcon()
	{
		return m_texDefaultAdminIcon;
	}
    
	public Texture GetDefaultInvateReward()
	{
		return m_texDefaultInvate_Reward;
	}

	/// <summary>
	/// 현재 읽어오기 처리중인지 확인
	/// </summary>
	/// <returns></returns>
	public bool IsProcessing()
	{
		if( m_listToLoad.Count == 0 && string.IsNullOrEmpty( m_activatedTarget.Value ) )
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 로드 진행도 확인용
	/// </summary>
	/// <returns></returns>
	public int GetTotalLoadCount()
	{
		return (m_listToLoad.Count > 1)?(m_listToLoad.Count):(string.IsNullOrEmpty( m_activatedTarget.Value )?(0):(1));		
	}

	/// <summary>
	/// 캐릭터 썸네일 에셋이 이미 로딩 완료됨을 가정한 즉시 처리형 함수
	/// </summary>
	/// <param name="data_name"></param>
	/// <returns></returns>
	public Texture GetCharThumbnailDirect( string data_name )
	{
		if( m_LoadedAsset[(int)AssetType.CharThumbnail] == null )
		{
			return null;
		}

		return m_LoadedAsset[(int)AssetType.CharThumbnail].Load( data_name ) as Texture;
	}

	public void GetGameCharacter( string data_name, delegateObjLoading callback )
	{
		GetGameCharacter( data_name, callback, null );
	}

	/// <summary>
	/// Character Prefab 로딩
	/// </summary>
	/// <param name="data_name"></param>
	/// <param name="callback"></param>
	public void GetGameCharacter( string data_name, delegateObjLoading callback, delegateObjLoading callbackAlpha )
	{
		if( string.IsNullOrEmpty( data_name ) )
		{
			if( callback != null )
			{
				callback( null );
			}
			if( callbackAlpha != null )
			{
				callbackAlpha( null );
			}
			return;
		}

		string asset_name = GetAssetName( AssetType.Character, data_name );
		string data_alpha = string.Format( "{0}_Alpha", data_name );
		if( m_dicLoadedAsset.ContainsKey( asset_name ) )
		{
			if( callback != null )
			{
				UnityEngine.Object target = m_dicLoadedAsset[asset_name].Load( data_name );
				callback( target );
			}
			// 캐릭터 내부에 포함되어 있으므로 에셋 번들은 추가 할 필요 없음
			if( callbackAlpha != null )
			{
				UnityEngine.Object target = m_dicLoadedAsset[asset_name].Load( data_alpha );
				callbackAlpha( target );
			}
		}
		else
		{
			if( callback != null )
			{
				LoadAsset( AssetType.Character, asset_name, data_name, callback );
			}
			if( callbackAlpha != null )
			{
				LoadAsset( AssetType.Character, asset_name, data_alpha, callbackAlpha );
			}
		}
	}

	/// <summary>
	/// 아이템 아이콘 에셋이 이미 로딩 완료됨을 가정한 즉시 처리형 함수
	/// </summary>
	/// <param name="data_name"></param>
	/// <returns></returns>
	public Texture GetItemIconDirect( string data_name )
	{
		if( m_LoadedAsset[(int)AssetType.ItemIcon] == null )
		{
			return null;
		}
		return m_LoadedAsset[(int)AssetType.ItemIcon].Load( data_name ) as Texture;
	}

	/// <summary>
	/// 스킬 아이콘 에셋이 이미 로딩 완료됨을 가정한 즉시 처리형 함수
	/// </summary>
	/// <param name="data_name"></param>
	/// <returns></returns>
	public Texture GetSkillIconDirect( string data_name )
	{
		if( m_LoadedAsset[(int)AssetType.SkillIcon] == null )
		{
			return null;
		}
		return m_LoadedAsset[(int)AssetType.SkillIcon].Load( data_name ) as Texture;
	}

	/// <summary>
	/// 앨범 아이콘 에셋이 이미 로딩 완료됨을 가정한 즉시 처리형 함수
	/// </summary>
	/// <param name="data_name"></param>
	/// <returns></returns>
	public Texture GetAlbumIconDirect( string data_name )
	{
		if( m_LoadedAsset[(int)AssetType.Album] == null )
		{
			return null;
		}
		return m_LoadedAsset[(int)AssetType.Album].Load( data_name ) as Texture;
	}

	/// <summary>
	/// 미리듣기 로딩
	/// </summary>
	/// <param name="asset_name"></param>
	/// <param name="callback"></param>
	public void GetPreviewAudioDirect( string asset_name, delegateObjLoading callback )
	{
		if( string.IsNullOrEmpty( asset_name ) )
		{
			if( callback != null )
			{
				callback( null );
			}
			return;
		}

		string data_name = GetAssetName( AssetType.Preview, asset_name );
		if( m_dicLoadedAsset.ContainsKey( asset_name ) )
		{
			if( callback != null )
			{
				UnityEngine.Object target = m_dicLoadedAsset[asset_name].Load( data_name );
				callback( target );
			}
		}
		else
		{
			if( callback != null )
			{
				LoadAsset( AssetType.Preview, asset_name, data_name, callback );
			}
		}
	}

	/// <summary>
	/// 가챠 이미지 에셋이 이미 로딩 완료됨을 가정한 즉시 처리형 함수
	/// </summary>
	/// <param name="data_name"></param>
	/// <returns></returns>
	public Texture GetStore( string data_name )
	{
		if( m_LoadedAsset[(int)AssetType.Store] == null )
		{
			return null;
		}
		return m_LoadedAsset[(int)AssetType.Store].Load( data_name ) as Texture;
	}

	public AudioClip GetPatternAudio( string asset )
	{
		if( m_ActivatedSongAsset == null )
		{
			return null;
		}

		return m_ActivatedSongAsset.Find( r=> asset == r.name ).Load( asset ) as AudioClip;
	}
	public TextAsset GetPatternText( string asset )
	{
		if( m_ActivatedSongAsset == null )
		{
			return null;
		}
		
		string asset_name = GetAssetName( AssetType.Pattern, asset );
		return m_ActivatedSongAsset.Find( r=> asset_name == r.name ).Load( asset ) as TextAsset;
	}
	public Sprite GetAlbumBGImage( string asset )
	{
		if( m_ActivatedSongAsset == null )
		{
			return null;
		}

		// 원하는 이름을 가진 에셋 번들 목록을 가져오기
		List<AssetBundle> list = m_ActivatedSongAsset.FindAll( r=> asset == r.name );

		// 원하는 이름을 가진 에셋 번들 목록에서 이미지를 가져옴
		for( int i=0, max=list.Count; i<max; i++ )
		{
			Texture2D tex = list[i].Load( asset, typeof( Texture ) ) as Texture2D;
			if( tex != null )
			{
				return Sprite.Create( tex, new Rect( 0,0,tex.width, tex.height ), new Vector2( 0.5f, 0.5f ) );
			}
		}
		return null;
	}

	/// <summary>
	/// 아이캐치 초기 Texture 를 Resources로딩
	/// </summary>
	/// <param name="data_name"></param>
	/// <param name="callback"></param>
	public void LoadEyeCatchInitTexture( string data_name, delegateObjLoading callback )
	{
		if( callback != null )
		{
			callback( Resources.Load( "EyeCatch/" + data_name + "/" + data_name ) as Texture );
		}
	}
	/// <summary>
	/// 아이캐치 Texture 로딩, 진입 시 TempCache, 나머지 전투용 리소스 처리가 진행되는 극히 일부 시간동안 처리
	/// </summary>
	/// <param name="data_name"></param>
	/// <param name="callback"></param>
	public void LoadEyeCatchTexture( string data_name, delegateObjLoading callback )
	{
		if( string.IsNullOrEmpty( data_name ) )
		{
			if( callback != null )
			{
				callback( null );
			}
			return;
		}

		if( m_dicLoadedAsset.ContainsKey( data_name ) )
		{
			if( callback != null )
			{
				Texture target = m_dicLoadedAsset[data_name].Load( data_name ) as Texture;				
				callback( target );
			}
		}
		else
		{
			if( callback != null )
			{
				LoadAsset( AssetType.EyeCatch, data_name, data_name, callback );
			}
		}
	}

	/// <summary>
	/// 노트 이펙트 텍스쳐를 Resources에서 로딩
	/// </summary>
	/// <param name="asset"></param>
	/// <returns></returns>
	public Texture GetNoteEffectTexture( string asset )
	{
		return Resources.Load<Texture>( string.Format( "NoteEff/{0}", asset ) );
	}

	/// <summary>
	/// 스테이지 배경 게임 오브젝트를 리턴, 이미 로딩 된 상태라고 판단하고 있음, 없는 경우 null
	/// </summary>
	/// <param name="data_name"></param>
	/// <returns></returns>
	public GameObject GetStage( string data_name )
	{
		if ( m_LoadedAsset[ (int)AssetType.Stage ] == null )
		{
			return null;
		}


		return m_LoadedAsset[ (int)AssetType.Stage ].Load( data_name, typeof( GameObject ) ) as GameObject;
	}

	/// <summary>
	/// 스테이지 아틀라스 에셋번들을 로딩, 있는 경우 즉시 불러오고 아닌 경우 신규 로딩
	/// </summary>
	/// <param name="data_name"></param>
	/// <param name="ActAtlasName"></param>
	/// <param name="callback"></param>
	public void GetStageAtlas( string data_name, string ActAtlasName, delegateObjLoading callback )
	{
		if( string.IsNullOrEmpty( data_name ) )
		{
			if( callback != null )
			{
				callback( null );
			}
			return;
		}

		if( m_dicLoadedAtlasAsset.ContainsKey( data_name ) )
		{
			if( callback != null )
			{
				UnityEngine.Object[] loadedObj = m_dicLoadedAtlasAsset[data_name].LoadAll();
				GameObject target = null;
				
				for( int i=0; i<loadedObj.Length; i++ )
				{ 
					target = loadedObj[i] as GameObject;

					if( target == null )
					{ 
						continue;
					}
					break;
				}

				callback( target );
			}
		}
		else
		{
			if( callback != null )
			{
				LoadAsset( AssetType.StageAtlas, data_name, ActAtlasName, callback );
			}
		}
	}

	/// <summary>
	/// 기본 캐릭터 최신 정보로 갱신
	/// </summary>
	public void RefreshDefaultGameChars()
	{
		AccountGameCharacter[] chars = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacterAll();

		// 더 이상 사용하지 않는 로드 된 에셋 제거
		var itr = m_dicLoadedAsset.GetEnumerator();
        while (itr.MoveNext())
        {
            string assetName  = itr.Current.Key;

            bool bDestroy = true;



            for( int i=0, max=chars.Length; i<max; i++ )
            {
                if( assetName == GetAssetName( AssetType.Character, chars[i].CharacterAssetImage ) )
                {
                    bDestroy = false;
                    break;
                }
            }

            if( bDestroy )
            {
                var itrNext = itr.Current.Value;
                itrNext.Unload( true );  
                m_dicLoadedAsset.Remove( assetName );
                itr = m_dicLoadedAsset.GetEnumerator();
            }
        }

        for ( int i = 0, max = chars.Length; i < max; ++i )
        {
            string assetName  = GetAssetName( AssetType.Character, chars[i].CharacterAssetImage );

            if ( m_dicLoadedAsset.ContainsKey( assetName ) )
            {
                continue;
            }

            LoadAsset( AssetType.Character, assetName, string.Empty, null );
        }
    }

	/// <summary>
	/// 곡 데이터를 로딩함
	/// </summary>
	/// <param name="music_key"></param>
	public void LoadSongData( int music_key )
	{
		XtsDataManager.MusicInfo data;
		MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo( music_key, out data );

		if( data == null )
		{
			return;
		}

		ClearSongData();

		string asset_name = GetAssetName( AssetType.Song, data.strMusicAsset );

		LoadAsset( AssetType.Song, asset_name, string.Empty, null );
	}
	/// <summary>
	/// v.4.2 클라우드 서버 로딩의 경우 여러개의 곡을 한번에 로딩해야함
	/// </summary>
	/// <param name="music_keys"></param>
	public void LoadSongData( List<int> music_keys )
	{
		ClearSongData();

		for (int j = 0; j < music_keys.Count; j++)
		{
			XtsDataManager.MusicInfo data;

			MonoSingleton<XtsDataManager>.Instance.TryGetMusicInfo( music_keys[j], out data );

			if (data == null)
			{
				continue;
			}



			string asset_name = GetAssetName(AssetType.Song, data.strMusicAsset);

			LoadAsset(AssetType.Song, asset_name, string.Empty, null);
		}
	}

	/// <summary>
	/// 로드된 전투중 쓰이는 곡 데이터만 삭제
	/// </summary>
	public void ClearSongData()
	{
		if( m_ActivatedSongAsset.Count > 0 )
		{
			for (int i = 0; i < m_ActivatedSongAsset.Count; i++)
			{
				m_ActivatedSongAsset[i].Unload(true);
				m_ActivatedSongAsset[i] = null;
			}
		}
		m_ActivatedSongAsset.Clear();
	}

	private void ClearData()
	{
		// 레퍼런스 제거
		var itr = m_dicReserve.GetEnumerator();
		while( itr.MoveNext() )
		{
			List<KeyValuePair<string, delegateObjLoading>> listTemp = itr.Current.Value;
			listTemp.Clear();
		}
		m_dicReserve.Clear();

		// 로딩 큐를 비움
		m_listToLoad.Clear();
		m_activatedTarget = DEFAULT_VALUE;

		

		for( int i=0, max=m_LoadedAsset.Length; i<max; i++ )
		{
			if( m_LoadedAsset[i] != null )
			{
				m_LoadedAsset[i].Unload( true );
				m_LoadedAsset[i] = null;
			}
		}

		var itrLoaded = m_dicLoadedAsset.GetEnumerator();
		while(itrLoaded.MoveNext())
		{
			itrLoaded.Current.Value.Unload( true );
		}
		m_dicLoadedAsset.Clear();

		itrLoaded = m_dicLoadedAtlasAsset.GetEnumerator();
		while(itrLoaded.MoveNext())
		{
			itrLoaded.Current.Value.Unload( true );
		}
		m_dicLoadedAtlasAsset.Clear();

		
		// 사운드는 로드만하고, 언로드를 하지 않으므로 그냥 여기서 해줌
		ClearSongData();
	}

	/// <summary>
	/// 읽어오기 대기열에 삽입
	/// </summary>
	/// <param name="type"></param>
	/// <param name="asset_name"></param>
	/// <param name="data_name"></param>
	/// <param name="callback"></param>
	private void LoadAsset( AssetType type, string asset_name, string data_name, delegateObjLoading callback )
	{
		if( !m_dicReserve.ContainsKey( asset_name ) )
		{
			List<KeyValuePair<string, delegateObjLoading>> list = new List<KeyValuePair<string, delegateObjLoading>>();
			m_dicReserve.Add( asset_name, list );
		}
		m_dicReserve[asset_name].Add( new KeyValuePair<string, delegateObjLoading>( data_name, callback ) );

		// 읽어오기가 가능한 상황인지 체크
		if( !string.IsNullOrEmpty( m_activatedTarget.Value ) && m_activatedTarget.Value == asset_name )
		{
			return;
		}

		var data = new KeyValuePair<AssetType,string>( type, asset_name );
		if( m_listToLoad.Contains( data ) )
		{
			return;
		}
		m_listToLoad.Add( data );
		
		LoadNext();
	}

	/// <summary>
	/// 다음 로딩 대상이 뭔지 체크
	/// </summary>
	private void LoadNext()
	{
		if( !string.IsNullOrEmpty( m_activatedTarget.Value ) )
		{
			return;
		}
		if( m_listToLoad.Count == 0 )
		{
			return;
		}
		m_activatedTarget = m_listToLoad[0];
		m_listToLoad.RemoveAt( 0 );
		StartCoroutine( "LoadFromAssetBundle" );
	}

	private void LoadAlbumAsset()
	{
		List<BaseCommon.BaseMusic_Group> listGroup = MonoSingleton<XtsDataManager>.Instance.GetMusicGroups();

		var itr = listGroup.GetEnumerator();
		while( itr.MoveNext() )
		{
			LoadAsset( AssetType.Album, itr.Current.CoverImg, string.Empty, null );
		}
	}

	/// <summary>
	/// 로딩 예약 삭제, callback Delegate에 의한 CancelReserve 호출을 가정함, 일반적 호출방법이 아님
	/// </summary>
	/// <param name="callback"></param>
	public void CancelReserve( delegateObjLoading callback )
	{
		// 로딩 예약 삭제

		var itr = m_dicReserve.GetEnumerator();
		while( itr.MoveNext() )
		{
			List<KeyValuePair<string, delegateObjLoading>> listTemp = itr.Current.Value;
			var itr2 = listTemp.GetEnumerator();
			while( itr2.MoveNext() )
			{
				KeyValuePair<string, delegateObjLoading> target = itr2.Current;
				if( target.Value == callback )
				{
					listTemp.Remove( target );
					itr2 = listTemp.GetEnumerator();
				}
			}
			if( listTemp.Count == 0 )
			{
				m_dicReserve.Remove( itr.Current.Key );
				itr = m_dicReserve.GetEnumerator();
			}
		}
	}

	/// <summary>
	/// 에셋 번들 타입에 맞춰서 코드에서 설정하는 이름과 번들 내부 데이터 이름이 다른 경우 변경 처리
	/// </summary>
	/// <param name="type"></param>
	/// <param name="name"></param>
	/// <returns></returns>
	private string GetAssetName( AssetType type, string name )
	{
		switch( type )
		{
		case AssetType.Character:
			{
				int index = name.IndexOf( '_', "char_".Length );
				if( index >= 0 )
				{
					// char_C101 체계에서 char_C101_ce 체계로 에셋 번들 명칭이 '_Name'런 체계가 추가로 시작됨
					// 이를 실제 코드상에서 사용하는 Main Phase 처리방식을 유지하면서 처리하는 부분
					name = name.Substring( 0, index );
				}
			}
			break;
		case AssetType.CharThumbnail:
			name = THUMBNAIL_ASSET_NAME;
			break;
		case AssetType.Song:
			// Resources/Data/Song/1001_Prologue/part1/1_Prologue_01.wav
			// 이름을 Title로 변경
			int nIndx = name.IndexOf( "/" );
			name = name.Substring( 0, nIndx );
			break;
		case AssetType.Pattern:
			if( name.Contains( "_ez" ) )
			{
				name = name.Substring( 0, name.IndexOf( "_ez" ) );
			}
			else if( name.Contains( "_nm" ) )
			{
				name = name.Substring( 0, name.IndexOf( "_nm" ) );
			}
			else if( name.Contains( "_pr" ) )
			{
				name = name.Substring( 0, name.IndexOf( "_pr" ) );
			}
			else if( name.Contains( "_lg" ) )
			{
				name = name.Substring( 0, name.IndexOf( "_lg" ) );
			}
			else if( name.Contains( "_sp" ) )
			{
				name = name.Substring( 0, name.IndexOf( "_sp" ) );
			}
			break;
		case AssetType.Preview:
			name += "_mini";
			break;
		}
		return name;
	}

	/// <summary>
	/// 에셋 실제 패스를 리턴함
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	private string GetAssetPath( ref KeyValuePair<AssetType, string> data )
	{
		string dir = "";
        string origin_path =  "file:///" + GetTargetDirectory();

		switch( data.Key )
		{
		case AssetType.Character:
			dir = string.Format( "{0}/Character/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.Song:
			dir = string.Format( "{0}/Song/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.Pattern:
			dir = string.Format( "{0}/Song/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.CharThumbnail:
			dir = string.Format( "{0}/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.SkillIcon:
			dir = string.Format( "{0}/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.ItemIcon:
			dir = string.Format( "{0}/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.Store:
			dir = string.Format( "{0}/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.Album:
			dir = string.Format( "{0}/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.EyeCatch:
			dir = string.Format( "{0}/EyeCatch/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.Preview:
			dir = string.Format( "{0}/Preview/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.Stage:
			dir = string.Format( "{0}/Stage/{1}.ab", origin_path, data.Value );
			break;
		case AssetType.StageAtlas:
			dir = string.Format( "{0}/Atlas/{1}.ab", origin_path, data.Value );
			break;
		}
		return dir;
	}

	/// <summary>
	/// 에셋 로딩 처리
	/// </summary>
	/// <returns></returns>
	private IEnumerator LoadFromAssetBundle()
	{
		// 에셋 번들 로딩
		string _path = GetAssetPath( ref m_activatedTarget );
		using ( WWW www = new WWW( _path ) )
		{
			yield return www;
			if( www.error != null )
			{
				if( m_activatedTarget.Key == AssetType.EyeCatch )
				{
					// 예약 리스트의 기본값 호출
					bool is_preload = false;
					CheckReserve( m_activatedTarget.Value, null, ref is_preload, true );
				}

				m_activatedTarget = DEFAULT_VALUE;

				LoadNext();
				yield break;
			}

			// www와 별개로 에셋번들 처리를 위한 Request.Result
			AssetBundleCreateRequest _req = AssetBundle.CreateFromMemory( www.bytes );
			yield return _req;
			if( _req.assetBundle != null )
			{
				_req.assetBundle.name = m_activatedTarget.Value;

				// 읽어오기가 완료되어야하는 목록을 찾아봄
				bool is_preload = false;
				bool bLoaded = CheckReserve( m_activatedTarget.Value, _req.assetBundle, ref is_preload );

				// 읽어오기 처리가 있었는지 체크
				if( !bLoaded )
				{
					// 읽어오기 처리된게 없으므로 로딩을 해제
					_req.assetBundle.Unload( true );
				}
				else
				{
					switch( m_activatedTarget.Key )
					{
					case AssetType.CharThumbnail:
					case AssetType.SkillIcon:
					case AssetType.ItemIcon:
					case AssetType.Store:
					case AssetType.Album:
					case AssetType.Stage:
						// 게임에서 지속적으로 유지되어야 하는 에셋임
						m_LoadedAsset[(int)m_activatedTarget.Key] = _req.assetBundle;
						break;
					case AssetType.Song:
						m_ActivatedSongAsset.Add( _req.assetBundle );
						break;
					case AssetType.Character:
						if( is_preload )
						{
							// Preload, 이미지를 제외한 UI 데이터 처리
							m_dicLoadedAsset.Add( m_activatedTarget.Value, _req.assetBundle );
						}
						else
						{
							// 캐릭터가 사용중이므로 캐릭터를 제외한 나머지 Resource의 사용 언로드, 메모리 내 정보는 유지하도록 처리
							_req.assetBundle.Unload( false );
						}
						break;
					case AssetType.EyeCatch:
					case AssetType.Preview:
						// 아이캐치, 프리뷰 보유중이므로 언로드
						_req.assetBundle.Unload( false );
						break;
						// 스테이지 아틀라스 에셋
					case AssetType.StageAtlas:
						m_dicLoadedAtlasAsset.Add( m_activatedTarget.Value, _req.assetBundle );
						break;
					}
				}
			}
		}

		m_activatedTarget = DEFAULT_VALUE;

		// 다음 아이템로드
		LoadNext();
	}

	/// <summary>
	/// 로딩 처리된게 있는지 유무를 리턴함
	/// </summary>
	/// <param name="asset_name"></param>
	/// <param name="bundle"></param>
	/// <returns></returns>
	private bool CheckReserve( string asset_name, AssetBundle bundle, ref bool is_preload, bool isNullCallback = false )
	{
		is_preload = false;
		if( string.IsNullOrEmpty( asset_name ) )
		{
			return false;
		}

		if( !m_dicReserve.ContainsKey( asset_name ) )
		{
			return false;
		}
		if( bundle == null && !isNullCallback )
		{
			m_dicReserve.Remove( asset_name );
			return false;
		}

		List<KeyValuePair<string, delegateObjLoading>> list = m_dicReserve[asset_name];
		
		// 리스트에 남은 요청들 처리
		var itr = list.GetEnumerator();
		while( itr.MoveNext() )
		{
			KeyValuePair<string, delegateObjLoading> dic = itr.Current;

			UnityEngine.Object target;

			if( !isNullCallback )
			{
				if( string.IsNullOrEmpty( dic.Key ) )
				{
					is_preload = true;
					continue;
				}
				else
				{
					target = bundle.Load( dic.Key );
					if( target == null )
					{
						continue;
					}

					if( dic.Value != null )
					{
						dic.Value( target );
					}
				}
			}
			else
			{
				if( dic.Value != null )
				{
					dic.Value( null );
				}
			}

			list.Remove( dic );
			itr = list.GetEnumerator();
		}

		if( list.Count == 0 )
		{
			m_dicReserve.Remove( asset_name );
		}

		return true;
	}
	#region 패치처리

	private struct LoadData
	{
		public string fullpath;
		public string directory;
		public string filename;
		public string key;
		public int version;
	}

	public bool IsPatched { get { return m_nPatchFileCount > 0; } }		// 패치한게 있는지 상태 체크
	private int m_nPatchFileCount;			// 패치된 파일 카운트
	private Queue<LoadData> m_patchFiles = new Queue<LoadData>();
	private System.Action m_eventPatchEnd;
	private bool m_isNeedToWriteVersionFile;

	public enum PathType
	{
		Temporary = 0,  // iOS 등 퍼시스턴트 저장공간이 항시 유지되지 않는 경우 Temporary 체계 사용
		Persistent,     // 안드로이드 등 퍼시스턴트 저장공간이 항시 유지되는 경우 해당 체계 사용
	};

	#region 패치처리

	/// <summary>
	/// 패치 처리
	/// </summary>
	/// <param name="eventEnd"></param>
	public void ProcessPatch( System.Action eventEnd )
	{
		m_eventPatchEnd = eventEnd;
		m_isNeedToWriteVersionFile = false;

		CheckUpdateFiles();	// 업데이트 체크

		m_nPatchFileCount = m_patchFiles.Count;

		if ( m_nPatchFileCount > 0 )
		{
			// 모바일 데이터 사용 여부를 체크하여 확인을 누르는 경우에만 Patch 할 수 있도록 집어넣음
			bool bIsCarrierData = UnityEngine.Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;

			if( bIsCarrierData )
			{
				MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get( "Wifi_Alert_Head" ),
																	 Localization.Get( "Wifi_Alert_Text" ),
																	 PanelPopupMsgBox.BtnType.Ok,
																	 PatchFile,
																	 null );
			}
			else
			{
				PatchFile();
			}
		}
		else
		{
			// 패치 완료 처리
			EndPatch();
		}
	}

    /// <summary>
    /// 패치 처리 데이터 클리어
    /// </summary>
    public void ClearPatch()
    {
        m_nPatchFileCount = 0;
        m_patchFiles.Clear();
    }

	/// <summary>
	/// 패치 처리, 큐에서 하나씩 꺼내면서 처리
	/// </summary>
	private void PatchFile()
	{
		if ( m_patchFiles.Count > 0 )
		{
			MonoSingleton<EyeCatchManager>.Instance.PlayEyeCatch( CommonDefine.EyeCatchType.Initial );
			var value = m_patchFiles.Peek();

			MonoSingleton<WWWManager>.Instance.eventProgress += CheckProgress;
			MonoSingleton<WWWManager>.Instance.LoadWWWAsync( value.fullpath, OnCallbackLoaded );
		}
		else
		{
			EndPatch();
		}
	}

	/// <summary>
	/// 로딩 프로그래스 처리, '초'이므로 %로 변경, 0~100 으로 보정
	/// </summary>
	/// <param name="progress"></param>
	private void CheckProgress( float progress )
	{
		float fProgress = Mathf.Clamp( (int)((float)(m_nPatchFileCount - m_patchFiles.Count + 1) / (float)m_nPatchFileCount * 100.0f), 0, 100 );
		Utility.SafeInvoke<CommonDefine.TextData>( EyeCatchManager.eventText, new CommonDefine.TextData( Localization.Get( "PanelPopupEyeCatch_Download_2", fProgress ), progress ) );
	}

	/// <summary>
	/// 처리된 대상 파일을 제거함
	/// </summary>
	private void NextFile()
	{
		if ( m_patchFiles.Count > 0 )
		{
			m_patchFiles.Dequeue();
		}
	}

	/// <summary>
	/// 패치 완료 처리
	/// </summary>
	private void EndPatch()
	{
		if ( IsPatched || m_isNeedToWriteVersionFile )
		{
			SaveVersionFile();
		}
		ClearPatch();

		Utility.SafeInvoke( m_eventPatchEnd );
	}

	/// <summary>
	/// 패치 파일 저장에 실패하면 캐시를 삭제함
	/// </summary>
	private void ClearCache()
	{
		List<BaseCommon.BaseAbpatchdata_Android> listReference = MonoSingleton<XtsDataManager>.Instance.GetPatchData();
		for ( int i = 0, max = listReference.Count; i < max; ++i )
		{
			PlayerPrefs.DeleteKey( listReference[i].AssetId );
		}

		string fullpath = GetVersionFilePath();
		if ( File.Exists( fullpath ) )
		{
			File.Delete( fullpath );
		}

		fullpath = System.IO.Path.Combine( GetTargetDirectory(), "XmlList.xts" );
		if ( File.Exists( fullpath ) )
		{
			File.Delete( fullpath );
		}
	}

	/// <summary>
	/// 리소스를 로드한 후 처리되는 함수
	/// </summary>
	/// <param name="obj"></param>
	private void OnCallbackLoaded( WWWManager.WWWObject obj )
	{
		MonoSingleton<WWWManager>.Instance.eventProgress -= CheckProgress;

		if ( MonoSingleton<WWWManager>.Instance.IsSuccess( obj ) )
		{
			if ( SavePatchFile( obj.www.bytes ) )
			{
				NextFile();
				PatchFile();
			}
			else
			{
				if ( MonoSingleton<EyeCatchManager>.Instance.IsPlay )
				{
					MonoSingleton<EyeCatchManager>.Instance.StopEyeCatchDontCallEvent();
				}
				MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get( "PanelPopupStorage_Warning" ), () =>
				{
					ClearCache();

					// 공지 주소로 이동 처리 필요함, 패치 확인해야하니까 어플 오프시킴
					Application.OpenURL( "http://cafe.example/notice/576" );
					Application.Quit();
				}, null );
			}
		}
		else
		{
			if ( MonoSingleton<EyeCatchManager>.Instance.IsPlay )
			{
				MonoSingleton<EyeCatchManager>.Instance.StopEyeCatchDontCallEvent();
			}
			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox( Localization.Get( "MessageBox_Reconnect" ), () =>
			{
				PatchFile();
			}, null );
		}
	}

	/// <summary>
	/// 패치 파일 데이터를 저장함
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	private bool SavePatchFile( byte[] data )
	{
		string folder = GetTargetDirectory();

		LoadData value = m_patchFiles.Peek();
		if ( !string.IsNullOrEmpty( value.directory ) )
		{
			folder = string.Format( "{0}/{1}", folder, value.directory );
		}

		if ( !Directory.Exists( folder ) )
		{
			Directory.CreateDirectory( folder );
		}

		string filename = Path.Combine( folder, value.filename );

		bool bSaved = false;
		try
		{
			FileStream fs = new FileStream( filename, FileMode.Create );
			if ( fs != null )
			{
				fs.Write( data, 0, data.Length );
				fs.Close();

				bSaved = true;

				PlayerPrefs.SetInt( value.key, value.version );
			}
		}
		catch ( System.Exception )
		{
			bSaved = false;
		}

		return bSaved;
	}

	/// <summary>
	/// 패치완료된 버전 정보를 저장함
	/// </summary>
	private void SaveVersionFile()
	{
		string fullpath = GetVersionFilePath();
		FileStream file = new FileStream( fullpath, FileMode.Create );
		if ( file != null )
		{
			StreamWriter writer = new StreamWriter( file );
			if ( writer != null )
			{
				List<BaseCommon.BaseAbpatchdata_Android> listReference = MonoSingleton<XtsDataManager>.Instance.GetPatchData();
				for ( int i = 0, max = listReference.Count; i < max; ++i )
				{
					writer.WriteLine( string.Format( "{0} {1}", listReference[i].AssetId, listReference[i].AssetVersion ) );

					PlayerPrefs.DeleteKey( listReference[i].AssetId );
				}
				writer.Close();
			}
			file.Close();
		}
	}

	/// <summary>
	/// 업데이트 할 파일 도출
	/// </summary>
	private void CheckUpdateFiles()
	{
		Dictionary<string, int> dicVersionData = new Dictionary<string, int>();

		// 파일에 저장된 버전 정보 체크
		string fullpath = GetVersionFilePath();
		if ( File.Exists( fullpath ) )
		{
			FileStream file = new FileStream( fullpath, FileMode.Open );
			if ( file != null )
			{
				StreamReader reader = new StreamReader( file );
				if ( reader != null )
				{
					while ( true )
					{
						string rawdata = reader.ReadLine();
						if ( rawdata == null )
						{
							break;
						}

						string[] values = rawdata.Split( ' ' );

						if ( dicVersionData.ContainsKey( values[0] ) )
						{
							int version = int.Parse( values[1] );
							if ( version >= dicVersionData[values[0]] )
							{
								dicVersionData[values[0]] = version;
							}

							m_isNeedToWriteVersionFile = true;
						}
						else
						{
							dicVersionData.Add( values[0], System.Convert.ToInt32( values[1] ) );
						}

					}
					reader.Close();
				}
				file.Close();
			}
		}

		m_patchFiles.Clear();

		// 최신 버전정보와 비교
		List<BaseCommon.BaseAbpatchdata_Android> listReference = MonoSingleton<XtsDataManager>.Instance.GetPatchData();
		for ( int i = 0, max = listReference.Count; i < max; ++i )
		{
			string name = listReference[i].AssetId;

			// 버전 체크해서 업데이트 대상을 내림
			if ( dicVersionData.ContainsKey( name ) 
				&& dicVersionData[name] >= listReference[i].AssetVersion )
			{
				// 이미 최신 버전인 상태
				continue;
			}

			// 저장 완료됐는지 확인
			string check_path = Path.Combine( GetTargetDirectory(), name );
			if ( File.Exists( check_path ) )
			{
				int local_version = PlayerPrefs.GetInt( name, 0 );

				if ( listReference[i].AssetVersion <= local_version )
				{
					continue;
				}
			}

			LoadData data;
			data = new LoadData();
			data.fullpath = GetTargetFullPath( name, listReference[i].AssetVersion );
			data.directory = Path.GetDirectoryName( name );
			data.filename = Path.GetFileName( name );
			data.key = name;
			data.version = listReference[i].AssetVersion;

			m_patchFiles.Enqueue( data );
		}
	}

	private string GetTargetFullPath( string file, int version )
	{
		string address = MonoSingleton<XtsDataManager>.Instance.GetAddressData( "ResouceTARGET_ADDRESS" );

		address = string.Format( "{0}/AOS/{1}/{2}", address, version, file );

		return address;
	}

	/// <summary>
	/// 버전 체크 하는 파일의 경로
	/// </summary>
	/// <returns></returns>
	private string GetVersionFilePath()
	{
		return Path.Combine( GetTargetDirectory(), (string)PLAYERPREFS_RESOURCEVERSION );
	}
	#endregion

	static string m_defaultRootPath;
	public static string GetTargetDirectory()
	{
		return m_defaultRootPath;
	}

	public static void SetTargetDirectoryType( PathType type )
	{
		m_defaultRootPath = (PathType.Temporary==type)?
			(Application.temporaryCachePath):(Application.persistentDataPath);

		Singleton<LocalData>.Instance.SaveInt( LocalData.DataType.ResPathType, (int)type );
	}
	#endregion

	static CodeStage.AntiCheat.ObscuredTypes.ObscuredString PLAYERPREFS_RESOURCEVERSION = "rv";

	/// <summary>
	/// persistent 디렉토리의 Profile 데이터를 날리는 처리
	/// 로컬 로드는 진입부터 전투 직전까지 하나, 초기화 데이터에서 로드 중 강제 종료된 경우 끝난 후 캐쉬를 제거할 수 없으므로 ResouceManager의 생성자에서 실행
	/// </summary>
	private void RemovePrevSavedProfiles()
	{
		// 프로필 사진 송수신 처리를 위한 로컬 저장건에 대한 파일명 체계
		string profile_folder = string.Format( "{0}/profile", Application.persistentDataPath );
		if( Directory.Exists( profile_folder ) )
		{
			Directory.Delete( profile_folder, true );
		}
	}

	#region 프로필 사진 처리

	public delegate void delegateFriendTextLoading( Texture2D Image );

	private Dictionary<string, List<delegateFriendTextLoading>> m_dicProfileReserve = new Dictionary<string, List<delegateFriendTextLoading>>();
	private Dictionary<string, Texture2D> m_dicProfileLocals = new Dictionary<string, Texture2D>();

	// 프로필 로딩 예약과 저장된 파일 모두 제거
	public void ClearProfile()
	{
		var itr = m_dicProfileReserve.GetEnumerator();
		while( itr.MoveNext() )
		{
			List<delegateFriendTextLoading> listTemp = itr.Current.Value;
			listTemp.Clear();
		}
		m_dicProfileReserve.Clear();

		ClearFiles();
	}

	public void CancelReserve( string photo_url, ResourceManager.delegateFriendTextLoading CallBack )
	{
		if( string.IsNullOrEmpty( photo_url ) )
		{
			return;
		}

		// 로딩 예약 삭제

		if( !m_dicProfileReserve.ContainsKey( photo_url ) )
		{
			return;
		}
		List<delegateFriendTextLoading> list = m_dicProfileReserve[photo_url];
		if( list.Contains( CallBack ) )
		{
			list.Remove( CallBack );
		}
		if( list.Count == 0 )
		{
			m_dicProfileReserve.Remove( photo_url );
		}
	}

	public int GetReserveCount()
	{
		int nCount = 0;

		var itr = m_dicProfileReserve.GetEnumerator();
		while( itr.MoveNext() )
		{
			List<delegateFriendTextLoading> listTemp = itr.Current.Value;
			nCount += listTemp.Count;
		}

		return nCount;
	}

	private void ClearFiles()
	{
		// 저장된 프로필 사진들 제거
		string profile_folder = GetSaveRootPath();
		if( Directory.Exists( profile_folder ) )
		{
			Directory.Delete( profile_folder, true );
		}

		m_dicProfileLocals.Clear();
	}

	private Texture2D LoadImage( string photo_url )
	{
		string filename = Path.GetFileName( photo_url );

		byte[] image = File.ReadAllBytes( string.Format( "{0}/{1}", GetSaveRootPath(), filename ) );
		if( image != null )
		{
			Texture2D tex = new Texture2D( 1, 1, TextureFormat.RGBA32, false );
			tex.LoadImage( image );
			tex.Apply();
			return tex;
		}
		return null;
	}

	private Texture2D LoadImage( byte[] data )
	{
		if( data == null )
		{
			return null;
		}

		Texture2D tex = new Texture2D( 1, 1, TextureFormat.RGBA32, false );
		tex.LoadImage( data );
		tex.Apply();
		return tex;
	}

	/// <summary>
	/// 사진 로딩, 캐시처리 강제함, 전투 중 로컬 로딩 처리용
	/// </summary>
	/// <param name="photo_url"></param>
	/// <param name="CallBack"></param>
	public void GetProfiledPhotoCached( string photo_url, ResourceManager.delegateFriendTextLoading CallBack )
	{
		if( string.IsNullOrEmpty( photo_url ) || !photo_url.Contains( "http" ) )
		{
			// 자기 사진을 사용한 데이터가 존재할 수있으므로 NULL 처리를 통해 기존에 Profile 입력 시점에 대한 Fail 시 기본 사진 처리형으로 전환
			CallBack( null );
			return;
		}

		if( m_dicProfileLocals.ContainsKey( photo_url ) )
		{
			CallBack( m_dicProfileLocals[photo_url] );
		}
		else
		{
			LoadAsync( photo_url, CallBack, true );
		}
	}

	/// <summary>
	/// 전투 중 로딩 처리된 사진들 삭제
	/// </summary>
	public void ClearProfileCache()
	{
		m_dicProfileLocals.Clear();
	}

	public void GetProfiledPhoto( string photo_url, ResourceManager.delegateFriendTextLoading CallBack )
	{
		if( string.IsNullOrEmpty( photo_url ) || !photo_url.Contains( "http" ) )
		{
			// 자기 사진을 사용한 데이터가 존재할 수있으므로 NULL 처리를 통해 기존에 Profile 입력 시점에 대한 Fail 시 기본 사진 처리형으로 전환
			CallBack( null );
			return;
		}
		LoadAsync( photo_url, CallBack, false );
	}

	/// <summary>
	/// 프로필 사진의 임시 파일을 저장할 TempCache 상의 경로
	/// </summary>
	/// <returns></returns>
	private string GetSaveRootPath()
	{
		return string.Format( "{0}/profile", Application.temporaryCachePath );
	}

	private void LoadAsync( string photo_url, ResourceManager.delegateFriendTextLoading CallBack, bool add_cached )
	{
		string filename = Path.GetFileName( photo_url );
		string file = string.Format( "{0}/{1}", GetSaveRootPath(), filename );
		if( File.Exists( file ) )
		{
			Texture2D image = LoadImage( filename );
			CallBack( image );
		}
		else
		{
			if( m_dicProfileReserve.ContainsKey( photo_url ) )
			{
				m_dicProfileReserve[photo_url].Add( CallBack );
			}
			else
			{
				List<delegateFriendTextLoading> list = new List<delegateFriendTextLoading>();
				list.Add( CallBack );
				m_dicProfileReserve.Add( photo_url, list );
			}
            
			MonoSingleton<WWWManager>.Instance.LoadWWWAsync( photo_url, (WWWManager.WWWObject wwwObject ) => {

				if (wwwObject.www.error == null)
				{
					if (!Directory.Exists(GetSaveRootPath()))
					{
						Directory.CreateDirectory(GetSaveRootPath());
					}

					byte[] buff = wwwObject.www.texture.EncodeToPNG();
					File.WriteAllBytes(file, buff);
					if (m_dicProfileReserve.ContainsKey(photo_url))
					{
						Texture2D spriteTexture = LoadImage(buff);

						List<delegateFriendTextLoading> list = m_dicProfileReserve[photo_url];
						for (int i = 0, max = list.Count; i < max; i++)
						{
							list[i].Invoke(spriteTexture);
						}
						list.Clear();
						m_dicProfileReserve.Remove(photo_url);

						if (add_cached)
						{
							m_dicProfileLocals.Add(photo_url, spriteTexture);
						}
					}
				}
				
			} );
		}
	}
	#endregion
}
