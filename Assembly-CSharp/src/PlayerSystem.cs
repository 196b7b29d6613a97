/*
 * Process-wide player state holding the crab offer date, which stays null until set and can be
 * cleared.
 */
using System;

public class PlayerSystem
{
    public static readonly PlayerSystem Instance = new PlayerSystem();

    public DateTime? evmevanCrabOfferDate;

    public void ResetEvmevanCrabOfferDate()
    {
        evmevanCrabOfferDate = null;
    }
}
