/// <summary>
/// State of one weapon gem socket. An unset field reads as Locked, so a socket never takes a gem
/// before UpdateState has run.
/// </summary>
public enum GemFusionItemState
{
	Locked,
	Equiped,
	UnEquip_Can,
	UnEquip_Not
}
