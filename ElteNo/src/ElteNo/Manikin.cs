namespace ElteNo
{
}
