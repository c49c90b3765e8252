namespace Messages
{
}
