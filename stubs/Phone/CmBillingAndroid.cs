// Stand-in for the carrier billing SDK's Unity wrapper: only ShowMoreGames is called, and there is
// no carrier portal here, so it says what it would show.
using UnityEngine;

public class CmBillingAndroid
{
    static CmBillingAndroid instance;
    public static CmBillingAndroid Instance { get { return instance ?? (instance = new CmBillingAndroid()); } }

    public void ShowMoreGames() { Engine.Log.WriteLine("[billing] would open the carrier's more-games page"); }
}
