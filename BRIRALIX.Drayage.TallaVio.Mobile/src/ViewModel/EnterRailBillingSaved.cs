namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// BEMoveDetail.EnterRailBillingSaved: 0 while the rail billing is still to be entered.
    /// </summary>
    public enum EnterRailBillingSaved
    {
        Saved = 1
    }
}
