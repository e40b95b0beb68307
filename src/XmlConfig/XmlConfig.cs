// The project's namespace XmlConfig: RandomRoadSkinGenerator, RoadSkinItem name it in a using line
// and use nothing declared in it, so it is declared here, empty.
namespace XmlConfig
{
}
