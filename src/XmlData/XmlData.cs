// The project's namespace XmlData: ItemInfo, RoadGroup, RoadObjectGenerate name it in a using line
// and use nothing declared in it, so it is declared here, empty.
namespace XmlData
{
}
