namespace ValneVik
{
}
