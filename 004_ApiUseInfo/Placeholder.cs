namespace ApiUseInfo
{
}
