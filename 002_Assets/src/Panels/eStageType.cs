namespace RCommon
{
	// bt_stage 의 StageType 중 특별 스테이지들 (CommonDefine.StageType 의 Hidden 다음)
	public enum eStageType
	{
		Showcase = 5,
		FinalStage = 6,
		Special = 7,
	}
}
