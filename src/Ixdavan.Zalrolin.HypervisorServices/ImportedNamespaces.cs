// A namespace that the usings of 019 (AppDomainProxyCreator.cs, ScvmmProxyProvider.cs,
// ScvmmAppDomainInitializer.cs) import but that holds no type the first commit uses; declared empty so
// those usings resolve.

namespace Ixdavan.Zalrolin.HypervisorServices.ScvmmBasics.Helpers { }
