/// <summary>
/// How the player met the AI's current attack; NoDefend (0) until a defend telegram arrives.
/// </summary>
public enum GameFightingAttackResult
{
	NoDefend,
	SwordDefendSuccess,
	SwordDefendDefeat,
	ShieldDefendSuccess,
	ShieldDefendSuccess_WithSubBlood,
	ShieldDefendDefeat,
	AvoidDefendSuccess,
	AvoidDefendDefeat,
}
