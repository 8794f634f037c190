/// <summary>
/// Argument of UserCtrl.Init; no field of it is read.
/// </summary>
public class MissionMoveTo
{
}
