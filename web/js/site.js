// The site's own script functions that the markup and the code-behinds call.
