// SCAFFOLD: compile-only placeholders of types and members that are being written now, grouped by owner.
// Not behaviour. Each owner moves its part into real files and deletes it here; this file must end empty
// and be deleted before the client work is done.
using System;
using System.Collections.Generic;

// ===================================================================== OWNER: bank (question bank)

// ===================================================================== OWNER: exam (exam session and grading)

// ===================================================================== OWNER: forms (WinForms screens)

