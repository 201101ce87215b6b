/*
 * Builds five command bars when constructed, using a CommandRegistry created on the given add-in,
 * and exposes the bars and the registry as read-only properties. Each bar is the CommandBar of a
 * popup added under a different registry member. The constructor flag only decides which member
 * and argument list the main popup uses.
 */
using Microsoft.VisualStudio.CommandBars;

public class CommandBarSetup {
    private VsAddIn addIn;
    private CommandRegistry registry;
    private CommandBar mainBar;
    private CommandBar secondaryBar;
    private CommandBar toolsBar;
    private CommandBar contextBar;
    private CommandBar projectBar;
    public CommandBarSetup(VsAddIn addIn, bool useExistingMenu) {
        this.addIn = addIn;
        this.registry = new CommandRegistry(this.addIn);
        // When the flag is false, the main popup goes under registry.d with an extra true argument
        // instead of under registry.c.
        if (useExistingMenu)
            this.mainBar = this.registry.AddPopup(this.registry.c, "ElreviaAssistSSMS", 12).CommandBar;
        else
            this.mainBar = this.registry.AddPopup(this.registry.d, "ElreviaAssistSSMS", 12, true).CommandBar;
        this.secondaryBar = this.registry.a("ElreviaAssistSSMS", 1);
        // Position is the parent's current control count plus one, so these popups come after
        // controls already present.
        this.toolsBar = this.registry.AddPopup(this.registry.f, "ElreviaAssistSSMS", this.registry.f.Controls.Count + 1, true).CommandBar;
        this.projectBar = this.registry.AddPopup(this.registry.i, "ElreviaAssistButtons", this.registry.i.Controls.Count + 1, true).CommandBar;
        this.contextBar = this.registry.AddPopup(this.registry.h, "ElreviaAssistSSMS", this.registry.h.Controls.Count + 1, true).CommandBar;
    }
    public CommandBar MainBar => this.mainBar;
    public CommandBar SecondaryBar => this.secondaryBar;
    public CommandBar ToolsBar => this.toolsBar;
    public CommandBar ContextBar => this.contextBar;
    public CommandBar ProjectBar => this.projectBar;
    public CommandRegistry BarBuilder => this.registry;
}
