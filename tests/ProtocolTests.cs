using System.Collections.Generic;
using MiniJSON;
using RCommon;
using Xunit;

// The protocol classes the game sends and handles, through the game's own serialization: a request goes out
// through RServer_RequestHandler and is read back by MiniJsonConvert as the server reads it; a notify is written
// by MiniJsonConvert as the server writes it and comes back through RServer_NotifyHandler.
public class ProtocolTests
{
	static T RequestRoundTrip<T>(T request, DeserializeRequest<T> read) where T : new()
	{
		string json = new RServer_RequestHandler().SerializeObject(request);
		T back = new T();
		read(ref back, (Dictionary<string, object>)Json.Deserialize(json));
		return back;
	}

	delegate void DeserializeRequest<T>(ref T data, Dictionary<string, object> json);

	static T NotifyRoundTrip<T>(Dictionary<string, object> written)
	{
		return (T)new RServer_NotifyHandler().DeserializeObject(Json.Serialize(written), typeof(T));
	}

	[Fact]
	public void CampaignEnterKeepsItsFields()
	{
		var request = RequestRoundTrip(new CampaignEnterRequest { StageKey = 1203, MusicKey = 77, PlaySlot = 2 }, MiniJsonConvert.Deserialize_CampaignEnterRequest);
		Assert.Equal(1203, request.StageKey);
		Assert.Equal(77, request.MusicKey);
		Assert.Equal((byte)2, request.PlaySlot);

		var json = new Dictionary<string, object>();
		MiniJsonConvert.Serialize_CampaignEnterNotify(new CampaignEnterNotify
		{
			RefreshCampaign = new CampaignInfo { CampaignStep = 3, EnterStageKey = 1203, EnterMusicKey = 77 },
			RefreshCampaignSta = 18,
			RefreshCampaignStaRemainSecond = 240,
			RefreshGold = 5000,
		}, ref json);
		var notify = NotifyRoundTrip<CampaignEnterNotify>(json);
		Assert.Equal(3, notify.RefreshCampaign.CampaignStep);
		Assert.Equal(1203, notify.RefreshCampaign.EnterStageKey);
		Assert.Equal(77, notify.RefreshCampaign.EnterMusicKey);
		Assert.Equal(18, notify.RefreshCampaignSta);
		Assert.Equal(240, notify.RefreshCampaignStaRemainSecond);
		Assert.Equal(5000, notify.RefreshGold);
		Assert.Null(notify.RefreshOnceItemInfo);
	}

	[Fact]
	public void CampaignLeaveKeepsItsFields()
	{
		var request = RequestRoundTrip(new CampaignLeaveRequest { Score = 912345, Combo = 300, Miss = 0, TeamStarPoint = 41, IsAllCombo = true, IsMissionComplete = true }, MiniJsonConvert.Deserialize_CampaignLeaveRequest);
		Assert.Equal(912345, request.Score);
		Assert.Equal(300, request.Combo);
		Assert.Equal(41, request.TeamStarPoint);
		Assert.True(request.IsAllCombo);
		Assert.True(request.IsMissionComplete);
		Assert.False(request.IsAllCharacterDie);
		Assert.False(request.IsStop);

		var json = new Dictionary<string, object>();
		MiniJsonConvert.Serialize_CampaignLeaveNotify(new CampaignLeaveNotify
		{
			Rewards = new List<CampaignReward> { new CampaignReward { Number = 1, Type = eRewardType.Gold, Value = 0, Count = 300 } },
			StarCount = 3,
			IsClear = true,
			RefreshExp = 120,
			RefreshLevel = 7,
			RefreshStage = new RCommon.StageInfo { StageKey = 1203, StarCount = 3, ClearCount = 1, IsAllCombo = true },
		}, ref json);
		var notify = NotifyRoundTrip<CampaignLeaveNotify>(json);
		Assert.True(notify.IsClear);
		Assert.Equal(3, notify.StarCount);
		Assert.Equal(120, notify.RefreshExp);
		Assert.Equal(7, notify.RefreshLevel);
		Assert.Single(notify.Rewards);
		Assert.Equal(eRewardType.Gold, notify.Rewards[0].Type);
		Assert.Equal(300, notify.Rewards[0].Count);
		Assert.Equal(1203, notify.RefreshStage.StageKey);
		Assert.True(notify.RefreshStage.IsAllCombo);
	}

	[Fact]
	public void StoreBuyKeepsItsFields()
	{
		var request = RequestRoundTrip(new StoreBuyRequest { StoreKey = 501, GachaUseType = eStoreGachaUseType.Ticket }, MiniJsonConvert.Deserialize_StoreBuyRequest);
		Assert.Equal(501, request.StoreKey);
		Assert.Equal(eStoreGachaUseType.Ticket, request.GachaUseType);

		var json = new Dictionary<string, object>();
		MiniJsonConvert.Serialize_StoreBuyNotify(new StoreBuyNotify
		{
			Rewards = new List<StoreItemReward> { new StoreItemReward { Type = eRewardType.Cash, Value = 0, Count = 50 } },
			RefreshCash = 950,
			GachaTicketCount = 2,
			RefreshCharacters = new List<CharacterInfo> { new CharacterInfo { CharacterSrl = 9000000001L, CharacterKey = 12, Level = 1 } },
			RefreshHonorBoughts = new List<int> { 3, 4 },
		}, ref json);
		var notify = NotifyRoundTrip<StoreBuyNotify>(json);
		Assert.Equal(eRewardType.Cash, notify.Rewards[0].Type);
		Assert.Equal(50, notify.Rewards[0].Count);
		Assert.Equal(950, notify.RefreshCash);
		Assert.Equal(2, notify.GachaTicketCount);
		Assert.Equal(9000000001L, notify.RefreshCharacters[0].CharacterSrl);
		Assert.Equal(12, notify.RefreshCharacters[0].CharacterKey);
		Assert.Equal(new List<int> { 3, 4 }, notify.RefreshHonorBoughts);
	}

	[Fact]
	public void AttendanceCheckKeepsItsFields()
	{
		Assert.NotNull(RequestRoundTrip(new AttendanceCheckRequest(), MiniJsonConvert.Deserialize_AttendanceCheckRequest));

		var json = new Dictionary<string, object>();
		MiniJsonConvert.Serialize_AttendanceCheckNotify(new AttendanceCheckNotify
		{
			Attendance = new AttendanceInfo { AttendanceType = 2, AttendanceRewardStep = 1, AttendanceStackCount = 5, AttendanceTotalCount = 12, IsReward = true },
		}, ref json);
		var notify = NotifyRoundTrip<AttendanceCheckNotify>(json);
		Assert.Equal(2, notify.Attendance.AttendanceType);
		Assert.Equal(5, notify.Attendance.AttendanceStackCount);
		Assert.Equal(12, notify.Attendance.AttendanceTotalCount);
		Assert.True(notify.Attendance.IsReward);
	}

	[Fact]
	public void UserCreateKeepsItsFieldsAndTheError()
	{
		var request = RequestRoundTrip(new UserCreateRequest { LoginMode = eLoginMode.GuestMode, Nick = "Player \"1\"", ProfileID = "p-1", DeviceID = "dev" }, MiniJsonConvert.Deserialize_UserCreateRequest);
		Assert.Equal(eLoginMode.GuestMode, request.LoginMode);
		Assert.Equal("Player \"1\"", request.Nick);
		Assert.Equal("p-1", request.ProfileID);
		Assert.Equal("dev", request.DeviceID);

		var json = new Dictionary<string, object>();
		MiniJsonConvert.Serialize_UserCreateNotify(new UserCreateNotify { ErrorCode = (int)eErrorType.Login_UserNotFound, ErrorMessage = "no user", ProfileID = "p-1", Nick = "Player" }, ref json);
		var notify = NotifyRoundTrip<UserCreateNotify>(json);
		Assert.Equal((int)eErrorType.Login_UserNotFound, notify.ErrorCode);
		Assert.Equal("no user", notify.ErrorMessage);
		Assert.Equal("p-1", notify.ProfileID);
		Assert.Equal("Player", notify.Nick);
	}
}
