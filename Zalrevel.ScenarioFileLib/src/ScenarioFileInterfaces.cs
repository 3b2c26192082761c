using System;
using System.Xml.Schema;
using LiquidTechnologies.Runtime.Net40;
namespace Zalrevel.ScenarioFileLib
{
	// Element Name:- EquipmentControlBase
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractEquipmentControlBase
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IEquipmentControlBase : XmlObjectInterface
	{
	}
	
	
	// Element Name:- EquipmentStateBase
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractEquipmentStateBase
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IEquipmentStateBase : XmlObjectInterface
	{
	}
	
	
	// Element Name:- EquipmentStateTransition
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractEquipmentStateTransition
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IEquipmentStateTransition : XmlObjectInterface
	{
	}
	
	
	// Element Name:- FavoriteArea
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractFavoriteArea
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IFavoriteArea : XmlObjectInterface
	{
	}
	
	
	// Element Name:- OperationResultDefinition
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractOperationResultDefinition
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IOperationResultDefinition : XmlObjectInterface
	{
	}
	
	
	// Element Name:- RecipeFactoryBase
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractRecipeFactoryBase
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IRecipeFactoryBase : XmlObjectInterface
	{
	}
	
	
	// Element Name:- RecipeFactoryResultBase
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractRecipeFactoryResultBase
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IRecipeFactoryResultBase : XmlObjectInterface
	{
	}
	
	
	// Element Name:- RemoteAssessment
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractRemoteAssessment
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IRemoteAssessment : XmlObjectInterface
	{
	}
	
	
	// Element Name:- ResponseType
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractResponseType
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IResponseType : XmlObjectInterface
	{
	}
	
	
	// Element Name:- SATStatus
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractSATStatus
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface ISATStatus : XmlObjectInterface
	{
	}
	
	
	// Element Name:- ScenarioActionBase
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractScenarioActionBase
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IScenarioActionBase : XmlObjectInterface
	{
	}
	
	
	// Element Name:- ScenarioControlResponseType
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is AbstractScenarioControlResponse
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IScenarioControlResponseType : XmlObjectInterface
	{
	}
	
	
	// Element Name:- ZeroOrMorePageOrDropDown
	// Validation Type:- Supplied by another Namespace
	// Base Validation class is IAbstractZeroOrMorePageOrDropDown
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IZeroOrMorePageOrDropDown : XmlObjectInterface
	{
	}
	
	
	// Element Name:- ConditionType
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IConditionType : XmlObjectInterface
	{
	}
	
	
	// Element Name:- EventType
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IEventType : XmlObjectInterface
	{
	}
	
	
	// Element Name:- ExecutionElementsType
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IExecutionElementsType : XmlObjectInterface
	{
	}
	
	
	// Element Name:- SimpleConditionType
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface ISimpleConditionType : XmlObjectInterface
	{
	}
	
	
	// Element Name:- ValueEventType
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IValueEventType : XmlObjectInterface
	{
	}
	
	
	// Element Name:- ViewItemType
	// Namespace:- "http://www.zalrevel.com/Scenario"
	public interface IViewItemType : XmlObjectInterface
	{
	}
}// Namespace:-Zalrevel.ScenarioFileLib
