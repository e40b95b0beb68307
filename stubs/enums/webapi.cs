// Stand-in for the namespace enums.webapi of the outside library enums.webapi: LotteryAwardPopUp
// names it in a using line and uses nothing from it, so it is declared here, empty.
namespace enums.webapi
{
}
