using ExchangeData.Enums;


namespace ExchangeData.Objects
{
}
