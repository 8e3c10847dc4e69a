/*
 * The wheel of fortune of the main scene's screen "13.TocakSreceEkran": the same wheel as the
 * special shop's (wheeloffortunePosebanShop), serving the same prize logic (tocakSrecePosebanShop).
 */
public class tocakSrece : wheeloffortunePosebanShop
{
}
