/// <summary>
/// Stages of the tutorial level. TutorialStageControl.SetNextStage steps by currentStage + 1, so
/// they stand in the order they are played, with Over last.
/// </summary>
public enum TutorialStage
{
    Stage1_GenerateCombineAttack,
    Stage1_NormalAttack1_Attack_Small_Center,
    Stage1_NormalAttack1_Attack_Small_Down,
    Stage2_GenerateNormalAttack,
    Stage2_NormalAttack2_Attack_Small_Right1,
    Stage2_NormalAttack2_Attack_Small_Left1,
    Stage3_GenerateOtherAttack,
    Stage3_NormalAttack2_Attack_Small_Down_b,
    Stage3_NormalAttack2_Attack_Big_Center_b,
    Stage3_NormalAttack2_Attack_Big_Left,
    Stage4_ShowGreatJobWords,
    Over
}
