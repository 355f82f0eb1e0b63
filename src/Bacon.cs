/// <summary>
/// Bacon shelf item that only adds preparation-state flags.
/// </summary>
public class Bacon : ShelfItem
{
   public bool isBaconCutted,isBaconFrying;
   public bool isMusturedPlaced;

}
