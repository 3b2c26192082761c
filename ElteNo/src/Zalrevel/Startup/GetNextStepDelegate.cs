/*
 * Delegate type that takes the current step and a stack of earlier steps and returns a step.
 */
using System.Collections.Generic;

namespace Zalrevel.Startup
{
    public delegate WizardStep GetNextStepDelegate(WizardStep currentStep, Stack<WizardStep> previousSteps);
}
