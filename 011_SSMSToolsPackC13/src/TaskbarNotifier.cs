/*
 * Implements a WinForms user control with a title label, an image box and two panels, and turns
 * clicks and double-clicks on the control or its children into two custom notifications. In both,
 * this control is the sender. Subscribers attach through Add/Remove methods that update the
 * backing delegate fields with a compare-and-swap loop, so concurrent subscriptions are not lost.
 * Every method except Dispose and the static constructor runs its body between PostSharp hooks
 * from ApTraceBindings. OnEntry runs first; OnException on a throw lets the hook's FlowBehavior
 * rethrow, throw its own exception or swallow it; OnExit runs in finally. Sizes, positions,
 * visibility flags and enum values are read from TableAccessor by index rather than written as
 * literals.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

/// <summary>
/// Child controls exist only after InitializeComponent runs in the constructor; every accessor
/// below dereferences them without a null check.
/// </summary>
internal sealed class C13ImageOverlayControl : UserControl
{
	/// <summary>
	/// Backing delegate for the single-click notification, changed only through
	/// AddSingleActivated/RemoveSingleActivated and raised by the three Click handlers.
	/// </summary>
	private EventHandler singleActivated;

	/// <summary>
	/// Backing delegate for the double-click notification, changed only through
	/// AddDoubleActivated/RemoveDoubleActivated and raised by the three DoubleClick handlers.
	/// </summary>
	private EventHandler doubleActivated;

	/// <summary>
	/// Assigned only through the private SetIndex, which in this code is called only from the
	/// constructor, so the value is fixed after construction.
	/// </summary>
	private int index;

	/// <summary>
	/// Held only in this field; SetCaption does not touch titleLabel.Text, which
	/// InitializeComponent sets to a fixed string.
	/// </summary>
	private string caption;

	/// <summary>
	/// Disposed in Dispose(true) when non-null; InitializeComponent never assigns it.
	/// </summary>
	private IContainer components;

	private Label titleLabel;

	private Panel leftPanel;

	private PictureBox imageBox;

	private Panel rightPanel;

	/// <summary>
	/// Runs InitializeComponent before SetIndex. If InitializeComponent throws and this
	/// constructor's hook swallows the exception, SetIndex is skipped, index stays 0 and the object
	/// is still returned.
	/// </summary>
	public C13ImageOverlayControl(int index)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<int> { Arg0 = index });
		// The entry hook sees the index argument before any child control exists.
		ApTraceBindings.ConstructorAspect.OnEntry(methodExecutionArgs);
		try
		{
			InitializeComponent();
			SetIndex(index);
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.ConstructorAspect.OnException(methodExecutionArgs);
			// The hook's FlowBehavior picks the outcome. Default and RethrowException rethrow the
			// original. ThrowException throws whatever exception object the hook left in the
			// arguments. Return and Continue clear the exception and let execution leave the catch
			// block normally.
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				// A bare throw keeps the original stack trace.
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				// Throwing the stored object resets its stack trace to this line, even if the hook
				// left the original exception in place.
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			// Runs on every path, including rethrows and after a swallowed exception, so each
			// OnEntry is paired with one OnExit.
			ApTraceBindings.ConstructorAspect.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Adds a single-click subscriber without a lock. Delegate.Combine(null, h) yields h, so the
	/// first subscriber needs no special case.
	/// </summary>
	public void AddSingleActivated(EventHandler handler)
	{
		EventHandler combined = default(EventHandler);
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<EventHandler> { Arg0 = handler });
		ApTraceBindings.Aspect1.OnEntry(methodExecutionArgs);
		try
		{
			// Lock-free update. Read the field as A, build B = A + handler, and CompareExchange
			// writes B only if the field still holds A, returning what it found. If another thread
			// stored C in between, the return is C, which is not A, so the loop rebuilds from C
			// instead of overwriting that thread's change.
			EventHandler eventHandler2 = singleActivated;
			EventHandler eventHandler;
			do
			{
				eventHandler = eventHandler2;
				combined = (EventHandler)Delegate.Combine(eventHandler, handler);
				// The loop ends only when CompareExchange returns the same delegate the
				// combination was built from, which means this thread's write landed.
				eventHandler2 = Interlocked.CompareExchange(ref singleActivated, combined, eventHandler);
			}
			while (eventHandler2 != eventHandler);
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect1.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect1.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Same compare-and-swap loop as AddSingleActivated, but with Delegate.Remove.
	/// </summary>
	public void RemoveSingleActivated(EventHandler handler)
	{
		EventHandler combined = default(EventHandler);
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<EventHandler> { Arg0 = handler });
		ApTraceBindings.Aspect2.OnEntry(methodExecutionArgs);
		try
		{
			EventHandler eventHandler2 = singleActivated;
			EventHandler eventHandler;
			do
			{
				eventHandler = eventHandler2;
				// Delegate.Remove drops the last matching occurrence, returns the list unchanged
				// if the handler is absent, and yields null when the last subscriber leaves, which
				// the raise methods test before invoking.
				combined = (EventHandler)Delegate.Remove(eventHandler, handler);
				eventHandler2 = Interlocked.CompareExchange(ref singleActivated, combined, eventHandler);
			}
			while (eventHandler2 != eventHandler);
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect2.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect2.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Double-click counterpart of AddSingleActivated, with the same compare-and-swap loop on
	/// doubleActivated.
	/// </summary>
	public void AddDoubleActivated(EventHandler handler)
	{
		EventHandler combined = default(EventHandler);
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<EventHandler> { Arg0 = handler });
		ApTraceBindings.Aspect3.OnEntry(methodExecutionArgs);
		try
		{
			EventHandler eventHandler2 = doubleActivated;
			EventHandler eventHandler;
			do
			{
				eventHandler = eventHandler2;
				combined = (EventHandler)Delegate.Combine(eventHandler, handler);
				eventHandler2 = Interlocked.CompareExchange(ref doubleActivated, combined, eventHandler);
			}
			while (eventHandler2 != eventHandler);
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect3.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect3.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Double-click counterpart of RemoveSingleActivated; removing an absent handler leaves
	/// doubleActivated unchanged.
	/// </summary>
	public void RemoveDoubleActivated(EventHandler handler)
	{
		EventHandler combined = default(EventHandler);
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<EventHandler> { Arg0 = handler });
		ApTraceBindings.Aspect4.OnEntry(methodExecutionArgs);
		try
		{
			EventHandler eventHandler2 = doubleActivated;
			EventHandler eventHandler;
			do
			{
				eventHandler = eventHandler2;
				combined = (EventHandler)Delegate.Remove(eventHandler, handler);
				eventHandler2 = Interlocked.CompareExchange(ref doubleActivated, combined, eventHandler);
			}
			while (eventHandler2 != eventHandler);
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect4.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect4.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// The getters use a pre-declared result only when the exception hook swallows a failure;
	/// otherwise the field is returned directly from the try block.
	/// </summary>
	public int GetIndex()
	{
		int result = 0;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		ApTraceBindings.Aspect5.OnEntry(methodExecutionArgs);
		try
		{
			return index;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect5.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				// On Return the hook must supply a boxed int in ReturnValue; a null there makes
				// the unboxing cast throw NullReferenceException from inside the catch.
				result = (int)methodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
			// Reached only after Return or Continue. Continue leaves result at its initial 0, so a
			// swallowed failure reads as index 0.
			return result;
		}
		finally
		{
			ApTraceBindings.Aspect5.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Private, so the index can only be set during construction.
	/// </summary>
	private void SetIndex(int value)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<int> { Arg0 = value });
		ApTraceBindings.Aspect6.OnEntry(methodExecutionArgs);
		try
		{
			index = value;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect6.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect6.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Puts the bitmap in imageBox as its background image rather than its Image property, using a
	/// layout read from table entry 8.
	/// </summary>
	public void SetImage(Bitmap image)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<Bitmap> { Arg0 = image });
		ApTraceBindings.Aspect7.OnEntry(methodExecutionArgs);
		try
		{
			// A null image does not clear the picture already shown; it only sets
			// titleLabel.Visible from table entry 1 and returns before the layout is touched.
			if (image == null)
			{
				titleLabel.Visible = TableAccessor.IntAt(1) != 0;
				return;
			}
			// The layout is set before the image is assigned, so the new bitmap is laid out with
			// it from the first paint.
			imageBox.BackgroundImageLayout = (ImageLayout)TableAccessor.IntAt(8);
			imageBox.BackgroundImage = image;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect7.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect7.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Reads leftPanel.Visible directly. On a swallowed failure, Return casts the hook's
	/// ReturnValue to bool and Continue yields false.
	/// </summary>
	public bool GetLeftPanelVisible()
	{
		bool result = false;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		ApTraceBindings.Aspect8.OnEntry(methodExecutionArgs);
		try
		{
			return leftPanel.Visible;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect8.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				result = (bool)methodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
			return result;
		}
		finally
		{
			ApTraceBindings.Aspect8.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Writes leftPanel.Visible directly; no other state changes.
	/// </summary>
	public void SetLeftPanelVisible(bool visible)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<bool> { Arg0 = visible });
		ApTraceBindings.Aspect9.OnEntry(methodExecutionArgs);
		try
		{
			leftPanel.Visible = visible;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect9.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect9.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Returns the stored caption, which is null until SetCaption is called; a swallowed failure
	/// yields the hook's ReturnValue or null.
	/// </summary>
	public string GetCaption()
	{
		string result = null;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		ApTraceBindings.Aspect10.OnEntry(methodExecutionArgs);
		try
		{
			return caption;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect10.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				result = (string)methodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
			return result;
		}
		finally
		{
			ApTraceBindings.Aspect10.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Only stores the value, with no change to any control, so a null caption is accepted as is.
	/// </summary>
	public void SetCaption(string value)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<string> { Arg0 = value });
		ApTraceBindings.Aspect11.OnEntry(methodExecutionArgs);
		try
		{
			caption = value;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect11.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect11.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Sets rightPanel visibility from table entry 0. ShowRightPanel uses entry 1, and
	/// IsRightPanelVisible reads the resulting state back.
	/// </summary>
	public void HideRightPanel()
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		ApTraceBindings.Aspect12.OnEntry(methodExecutionArgs);
		try
		{
			rightPanel.Visible = TableAccessor.IntAt(0) != 0;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect12.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect12.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Same as HideRightPanel but with table entry 1.
	/// </summary>
	public void ShowRightPanel()
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		ApTraceBindings.Aspect13.OnEntry(methodExecutionArgs);
		try
		{
			rightPanel.Visible = TableAccessor.IntAt(1) != 0;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect13.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect13.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Reports rightPanel.Visible. WinForms returns false while any parent is hidden, even after
	/// ShowRightPanel.
	/// </summary>
	public bool IsRightPanelVisible()
	{
		bool result = false;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		ApTraceBindings.Aspect14.OnEntry(methodExecutionArgs);
		try
		{
			return rightPanel.Visible;
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect14.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				result = (bool)methodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
			return result;
		}
		finally
		{
			ApTraceBindings.Aspect14.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// ImageBoxClicked, ControlClicked and TitleClicked share one body, so a click on the image,
	/// the title or the bare control reaches the same subscribers.
	/// </summary>
	private void ImageBoxClicked(object sender, EventArgs e)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
		ApTraceBindings.Aspect15.OnEntry(methodExecutionArgs);
		try
		{
			if (singleActivated != null)
			{
				// Passes this control, not the clicked child, as sender, so subscribers can tell
				// instances apart, for example through GetIndex.
				singleActivated(this, e);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect15.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect15.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Handles Click on the control itself; clicks that land on a child raise that child's handler
	/// instead.
	/// </summary>
	private void ControlClicked(object sender, EventArgs e)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
		ApTraceBindings.Aspect16.OnEntry(methodExecutionArgs);
		try
		{
			if (singleActivated != null)
			{
				singleActivated(this, e);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect16.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect16.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Title label counterpart of ImageBoxClicked, wired in InitializeComponent.
	/// </summary>
	private void TitleClicked(object sender, EventArgs e)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
		ApTraceBindings.Aspect17.OnEntry(methodExecutionArgs);
		try
		{
			if (singleActivated != null)
			{
				singleActivated(this, e);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect17.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect17.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// TitleDoubleClicked, ControlDoubleClicked and ImageBoxDoubleClicked all raise doubleActivated
	/// with this control as sender.
	/// </summary>
	private void TitleDoubleClicked(object sender, EventArgs e)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
		ApTraceBindings.Aspect18.OnEntry(methodExecutionArgs);
		try
		{
			if (doubleActivated != null)
			{
				doubleActivated(this, e);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect18.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect18.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Handles DoubleClick on the control surface outside its children.
	/// </summary>
	private void ControlDoubleClicked(object sender, EventArgs e)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
		ApTraceBindings.Aspect19.OnEntry(methodExecutionArgs);
		try
		{
			if (doubleActivated != null)
			{
				doubleActivated(this, e);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect19.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect19.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Image box counterpart of TitleDoubleClicked. A double-click normally raises Click first, so
	/// singleActivated subscribers also run.
	/// </summary>
	private void ImageBoxDoubleClicked(object sender, EventArgs e)
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e });
		ApTraceBindings.Aspect20.OnEntry(methodExecutionArgs);
		try
		{
			if (doubleActivated != null)
			{
				doubleActivated(this, e);
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect20.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect20.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// Runs with no tracing hooks. Child controls in Controls are disposed by base.Dispose, not
	/// here.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		bool flag = disposing;
		// The components container is disposed only on an explicit Dispose call (disposing true),
		// not from the finalizer path.
		if (flag && components != null)
		{
			components.Dispose();
		}
		// Always called, whether or not disposing is true, so the base class can release its
		// window handle and child controls.
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates the four children and sets their properties before adding them to Controls, inside
	/// BeginInit/EndInit on imageBox and SuspendLayout/ResumeLayout on the control so layout runs
	/// once at the end. Each child's Click and DoubleClick are wired to the matching handler here,
	/// and the control wires its own. Because titleLabel is added first, it is first in the z-order
	/// and is drawn over the controls added after it where they overlap.
	/// </summary>
	private void InitializeComponent()
	{
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		ApTraceBindings.Aspect21.OnEntry(methodExecutionArgs);
		try
		{
			titleLabel = new Label();
			leftPanel = new Panel();
			imageBox = new PictureBox();
			rightPanel = new Panel();
			((ISupportInitialize)imageBox).BeginInit();
			SuspendLayout();
			titleLabel.BackColor = Color.White;
			titleLabel.Font = new Font("Arial", TableAccessor.SingleAt(9), (FontStyle)TableAccessor.IntAt(1), (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
			titleLabel.ForeColor = Color.DarkRed;
			titleLabel.Location = new Point(TableAccessor.IntAt(49), TableAccessor.IntAt(49));
			titleLabel.Name = "FormTitle";
			titleLabel.Size = new Size(TableAccessor.IntAt(102), TableAccessor.IntAt(102));
			titleLabel.TabIndex = TableAccessor.IntAt(41);
			titleLabel.Text = "StealthQuant";
			titleLabel.TextAlign = (ContentAlignment)TableAccessor.IntAt(40);
			titleLabel.Visible = TableAccessor.IntAt(0) != 0;
			titleLabel.Click += TitleClicked;
			titleLabel.DoubleClick += TitleDoubleClicked;
			leftPanel.BackColor = Color.DarkRed;
			leftPanel.BorderStyle = (BorderStyle)TableAccessor.IntAt(1);
			leftPanel.Location = new Point(TableAccessor.IntAt(176), TableAccessor.IntAt(30));
			leftPanel.Name = "FormClose";
			leftPanel.Size = new Size(TableAccessor.IntAt(42), TableAccessor.IntAt(19));
			leftPanel.TabIndex = TableAccessor.IntAt(7);
			leftPanel.Visible = TableAccessor.IntAt(0) != 0;
			imageBox.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
			imageBox.BackColor = SystemColors.Window;
			imageBox.BorderStyle = (BorderStyle)TableAccessor.IntAt(1);
			imageBox.Location = new Point(TableAccessor.IntAt(30), TableAccessor.IntAt(30));
			imageBox.Name = "FormImage";
			imageBox.Size = new Size(TableAccessor.IntAt(74), TableAccessor.IntAt(74));
			imageBox.TabIndex = TableAccessor.IntAt(22);
			imageBox.TabStop = TableAccessor.IntAt(0) != 0;
			imageBox.Click += ImageBoxClicked;
			imageBox.DoubleClick += ImageBoxDoubleClicked;
			rightPanel.BackColor = Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
			rightPanel.Dock = (DockStyle)TableAccessor.IntAt(4);
			rightPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(98));
			rightPanel.Name = "FormNotifyBar";
			rightPanel.Size = new Size(TableAccessor.IntAt(63), TableAccessor.IntAt(41));
			rightPanel.TabIndex = TableAccessor.IntAt(8);
			rightPanel.Visible = TableAccessor.IntAt(0) != 0;
			AutoScaleDimensions = new SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
			AutoScaleMode = (AutoScaleMode)TableAccessor.IntAt(1);
			BackColor = Color.WhiteSmoke;
			Controls.Add(titleLabel);
			Controls.Add(leftPanel);
			Controls.Add(rightPanel);
			Controls.Add(imageBox);
			Name = "TaskbarNotifier";
			Size = new Size(TableAccessor.IntAt(63), TableAccessor.IntAt(63));
			Click += ControlClicked;
			DoubleClick += ControlDoubleClicked;
			((ISupportInitialize)imageBox).EndInit();
			ResumeLayout(TableAccessor.IntAt(0) != 0);
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			ApTraceBindings.Aspect21.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			}
		}
		finally
		{
			ApTraceBindings.Aspect21.OnExit(methodExecutionArgs);
		}
	}

	/// <summary>
	/// The runtime runs this once, before the first instance is created or a static member is used,
	/// so ApTraceBindings.Touch is called before any constructor reads an aspect field.
	/// </summary>
	static C13ImageOverlayControl()
	{
		ApTraceBindings.Touch();
	}
}
